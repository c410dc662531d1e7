/*
 * Touchable sprite button: createObject attaches a sprite and a trigger BoxCollider, and
 * grabThisObject asks the ray-cast manager to pick the object up only while isActive, which
 * activate and deactivate switch.
 */
using UnityEngine;

[System.Serializable]
public class SpriteButton : MonoBehaviour {
	protected UISprite uiSprite;
	protected BoxCollider bCol;
	public	  UISprite rollOver;
	
	public	  bool isActive;

	public SpriteButton() {
		isActive = true;
	}

	public virtual void Start (){
		
	}
	
	public virtual void  createObject (UISprite ui){
		uiSprite = ui;
		gameObject.AddComponent("BoxCollider");
		bCol = gameObject.GetComponent("BoxCollider") as BoxCollider;
		bCol.size = new Vector3(.1f,.5f,.5f);
		bCol.isTrigger = true;
	}
	
	public virtual void  setSelected (){
		// Uses the sprite stored by createObject, so createObject has to run before setSelected.
		rollOver.mimic(uiSprite);
	}
	
	public virtual void  deactivate (){
		isActive = false;
	}
	
	public virtual void  activate (){
		isActive = true;
	}
	
	public virtual void grabThisObject (GameObject rayCastManager){
		print("hit sprite");
		// The pickup message carries this GameObject as its argument, and an inactive button sends
		// nothing.
		if(isActive)
			rayCastManager.SendMessage("performPickUp",gameObject);
	}
	
	public virtual void onBeginTouch (InteractionObject io){
		print("sprite begin");
	}
	
	public virtual void onMoveTouch (InteractionObject io){
	}
	
	public virtual void onStationaryTouch (InteractionObject io){
	}
	
	
	public virtual void onEndTouch (InteractionObject io){
		print("sprite end");
	}
	
	public virtual void onCancelTouch (InteractionObject io){
		print("sprite cancel");
	}
	
	public virtual void onLostTouch (InteractionObject io){
		Debug.Log("lost touch");
	}
}
