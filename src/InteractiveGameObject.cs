/*
 * Base for objects that react to touches. It has empty virtual handlers matching the messages
 * InteractionObject sends, and grabThisObject asks the given RayCastManager object to open a
 * session on this object.
 */
using UnityEngine;

[System.Serializable]public class InteractiveGameObject : MonoBehaviour {
	
	public virtual void Start () {
	
	}
	
	public virtual void grabThisObject(GameObject rayCastManager){
	print("hello");
			rayCastManager.SendMessage("performPickUp", this.gameObject);
	}


	public virtual void onBeginTouch (InteractionObject io){
	
	}

	public virtual void onMoveTouch(InteractionObject io){
	
	}

	public virtual void onLostTouch (InteractionObject io){
	
	}

	public virtual void onStationaryTouch (InteractionObject io){
	
	}

	public virtual void onEndTouch ( InteractionObject io ){
	
	}
	
	public virtual void onCancelTouch ( InteractionObject io ){
		
	}

}
