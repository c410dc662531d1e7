/*
 * Records one finger's hold on a target object and forwards each touch phase to that target as a
 * SendMessage call that carries this record. createIO must run before any phase method, because
 * they all send to target. Each phase method first stores the latest ProxyTouch in evt so
 * receivers can read it.
 */
using UnityEngine;

[System.Serializable]public class InteractionObject {
	
	public int fingerId;
	public GameObject target;
	public float grabTime;
	public ProxyTouch evt;
	public Vector3 touchPosition;
	public Vector3 touchNormal;
	/// <summary>
	/// RayCastManager checks this after each frame's pass, and a true value drops the record from
	/// its session list.
	/// </summary>
	public bool isFinished;
	public bool useCollider = true;
	public Collider coll;
	
	public virtual void createIO( int fId, GameObject _target){
		coll = _target.collider;
		target = _target;
		fingerId = fId;
		grabTime = Time.time;
	}
	
	public virtual void beginTouch( ProxyTouch _evt){
		evt = _evt;
		target.SendMessage("onBeginTouch", this, SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual void lostTouch( ProxyTouch _evt){
		evt = _evt;
		target.SendMessage("onLostTouch", this, SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual void moveTouch( ProxyTouch _evt){
		evt = _evt;
		target.SendMessage("onMoveTouch", this, SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual void stationaryTouch( ProxyTouch _evt){
		evt = _evt;
		target.SendMessage("onStationaryTouch", this, SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual void endTouch( ProxyTouch _evt){
		evt = _evt;
		target.SendMessage("onEndTouch", this, SendMessageOptions.DontRequireReceiver);
		
	}
	
	public virtual void cancelTouch( ProxyTouch _evt){
		evt = _evt;
		target.SendMessage("onCancelTouch", this, SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual void clearUpTouch(){
		target.SendMessage("onClearUpTouch", this, SendMessageOptions.DontRequireReceiver);
	}

}
