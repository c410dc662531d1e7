/*
 * Merges device touches and left-mouse input into one ProxyTouch array each frame, so callers can
 * handle both the same way. A single lazily created instance keeps the last mouse position and
 * phase between calls, so deltas and phases depend on calling touches() once per frame. Mouse
 * touches use fingerId 0, which a device finger may also use.
 */
using System;
using UnityEngine;


[System.Serializable]public class ProxyTouchManager : MonoBehaviour {
	
	private static ProxyTouchManager defaultManager;
	
	public Vector2 lastPos;
	public ProxyTouchPhase lastPhase;
	public Vector2 hitLoc;
	public float hitTime;
	
	public static ProxyTouchManager DefaultManager(){
		// Unity's bool test on an Object also treats a destroyed manager as missing, so a new
		// manager is made in that case.
		if( !defaultManager){ 
			GameObject go = new GameObject("Default Proxy Touch Manager ");
			defaultManager = go.AddComponent(typeof(ProxyTouchManager)) as ProxyTouchManager;
		}
		return defaultManager;
	}
	
	/// <summary>
	/// Returns 1 when the left button is pressed, held or released this frame, and 0 otherwise. A
	/// fresh press also stamps hitLoc and hitTime, which the mouse touches then carry.
	/// </summary>
	public int touchCount(){
		if (Input.GetMouseButtonUp(0) && Input.GetMouseButtonDown(0))
			Debug.Log("doublewhammy");
		
		if ( Input.GetMouseButtonDown(0)){
			hitLoc = Input.mousePosition;
			hitTime = Time.time;
			Debug.Log(hitTime + " "+ hitLoc);
		}
		
		if( Input.GetMouseButton(0) || Input.GetMouseButtonUp(0) || Input.GetMouseButtonDown(0)){
		 	return 1;	
		}else{ 
			return 0;
		}
	}
	
	public ProxyTouch[] touches(){
		ProxyTouch[] eArray = null;
		HashArray currentHash = new HashArray();
		foreach (Touch touch in Input.touches) {
			ProxyTouch newTouch = new ProxyTouch();
			newTouch.fingerId = touch.fingerId;
			newTouch.deltaTime = touch.deltaTime;
			newTouch.deltaPosition = touch.deltaPosition;
			newTouch.position = touch.position;
			
			switch ( touch.phase ){
				case TouchPhase.Began :
					newTouch.phase = ProxyTouchPhase.Began;
				break;
				
				case TouchPhase.Moved :
					newTouch.phase = ProxyTouchPhase.Moved;
				break;
				
				case TouchPhase.Stationary :
					newTouch.phase = ProxyTouchPhase.Stationary;
				break;
				
				case TouchPhase.Ended :
					newTouch.phase = ProxyTouchPhase.Ended;
				break;
				
				case TouchPhase.Canceled :
					newTouch.phase = ProxyTouchPhase.Canceled;
				break;
				
				default :
					newTouch.phase = ProxyTouchPhase.Null;
				break;
			}
			
			currentHash.Add(newTouch);


		}
		
		// touchCount runs here partly for its side effect: on a press frame it stamps hitLoc and
		// hitTime before getMouseTouch copies them.
		if (touchCount() > 0){
			ProxyTouch mouseTouch = getMouseTouch(0);
			currentHash.Add(mouseTouch);
			
			// When the button goes down and up in the same frame, getMouseTouch reports Began, so
			// an extra Ended touch is appended to close that press.
			if (Input.GetMouseButtonUp(0) && Input.GetMouseButtonDown(0)){
				Debug.Log("double whammy");
				ProxyTouch doubleWhammy = new ProxyTouch();
				doubleWhammy.fingerId = 0;
				doubleWhammy.deltaTime = Time.deltaTime;
				doubleWhammy.deltaPosition = -lastPos + (Vector2)Input.mousePosition;
				doubleWhammy.position = Input.mousePosition;
				doubleWhammy.phase = ProxyTouchPhase.Ended;
				doubleWhammy.hitLoc = hitLoc;
				doubleWhammy.hitTime = hitTime;
				
				lastPhase = doubleWhammy.phase;
				currentHash.Add(doubleWhammy);
			}
			
		}
		// lastPos is stored after both mouse touches are built, so deltaPosition is the mouse
		// movement since the previous call.
		lastPos = Input.mousePosition;
		
		int len = currentHash.length;
		
		eArray = new ProxyTouch[len];
		if (len > 0){
			for ( int i = 0; i < len; i ++){
				eArray[i] = currentHash.Get(i) as ProxyTouch;
			}
		}
		return eArray;

	}
			
	public ProxyTouch getMouseTouch(int button){
		ProxyTouch newTouch = new ProxyTouch();
		newTouch.fingerId = 0;
		newTouch.deltaTime = Time.deltaTime;
		newTouch.deltaPosition = -lastPos + (Vector2)Input.mousePosition;
		newTouch.position = Input.mousePosition;
		newTouch.hitLoc = hitLoc;
		newTouch.hitTime = hitTime;
		
		// The checks run in order: press, then hold, then release. With no button activity, the
		// phase is Null if the last phase was Ended, and Ended otherwise.
		if( Input.GetMouseButtonDown(button)){
			 newTouch.phase = ProxyTouchPhase.Began;
		}else if(Input.GetMouseButton(button)){
			 newTouch.phase = ProxyTouchPhase.Moved;
		}else if(Input.GetMouseButtonUp(button)){
			 newTouch.phase = ProxyTouchPhase.Ended;
		}else if(lastPhase == ProxyTouchPhase.Ended){
			newTouch.phase = ProxyTouchPhase.Null;
		}else{
			newTouch.phase = ProxyTouchPhase.Ended;
		}
		
		
		
		lastPhase = newTouch.phase;
		Debug.Log(newTouch.phase);
		
		
		
		return newTouch;
	}
}
