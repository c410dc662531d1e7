/*
 * A touch record shared by device touches and the mouse touch.
 */
using UnityEngine;

[System.Serializable]public class ProxyTouch {

public Vector2 position;
public ProxyTouchPhase phase;
public Vector2 deltaPosition;
public float deltaTime;
public int tapCount;
public int fingerId;
public Vector2 hitLoc;
public float hitTime;

}
