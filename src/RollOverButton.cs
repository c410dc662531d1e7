/*
 * A two-state button that shows onState while pressed or hovered and offState otherwise. It fires
 * doAction when a touch ends on it. Start finds or instantiates CursorControl from the
 * cursorController resource and keeps its CursorDisplay. Every state change resets that display to
 * the arrow, and a mouse hover shows the hand. Hiding deactivates the object and its renderers,
 * and showing reactivates them.
 */
using UnityEngine;

[System.Serializable]public class RollOverButton : InteractiveGameObject {
	public Renderer onState;
	public Renderer offState;
	public bool isOn = false;
	
	private bool hidden;
	public bool oneTouch = true;
	
	private bool isMouseOver = false;
	
	public CursorDisplay cursor;
	
	public override void Start () {
		GameObject go = GameObject.Find("CursorControl");
		if (go == null){
			go = Instantiate(Resources.Load("cursorController")) as GameObject;
			go.name = "CursorControl";
		}
		cursor = go.GetComponent(typeof(CursorDisplay)) as CursorDisplay;
		cursor.showArrow();
		if (collider != null) collider.isTrigger = true;
		
		setOff();
		base.Start();
	}
	
	public override void onBeginTouch (InteractionObject io){
		if (!isOn){
			 print("set him on");
			setOn();
		}
	}
	
	public override void onMoveTouch(InteractionObject io){
	}

	public override void onStationaryTouch (InteractionObject io){
	
	}

	
	public override void onEndTouch ( InteractionObject io ){
		if (isOn){
			setOff();
			bool doIt = true;
			if (oneTouch){
				// With oneTouch set, a release while another device finger is down only turns the
				// button off.
				if (Input.touchCount > 1){
					doIt = false;
				}
			}
		
			if (doIt == true){
				doAction();
			}
		}
	}
	
	/// <summary>
	/// A finger that slides off turns the button off. Moving back does not turn it on again, so the
	/// later release does not fire doAction.
	/// </summary>
	public override void onLostTouch ( InteractionObject io ){
		cursor.showArrow();
		setOff();
	}

	public override void onCancelTouch ( InteractionObject io ){
		setOff();
	} 
	public virtual void doAction(){
		cursor.showArrow();

		AudioSource evSource = gameObject.GetComponent(typeof(AudioSource)) as AudioSource;
		
		if (evSource != null){
			evSource.Play();		
		}
	}
	
	public void setOn(){
		isOn = true;
		 onState.enabled = true;
		 offState.enabled = false;
	}
	
	public void setOff(){
		cursor.showArrow();
		isOn = false;
		onState.enabled = false;
		offState.enabled = true;	
	}	
	
	public void OnMouseExit(){
		if (isOn){
			cursor.showArrow();
			setOff();
		}
	}
	
	public void OnMouseEnter(){
		if (!isOn && cursor != null){
			cursor.showHand();
			setOn();
		}
	}
	
	public void showButton(){
		if (hidden){
			
			gameObject.active = true;
			Component[] rendArr;
			rendArr = gameObject.GetComponentsInChildren(typeof(Renderer), true);
			foreach (Component rend in rendArr){
				(rend as Renderer).gameObject.active = true;
				(rend as Renderer).enabled = true;
			}
			
			hidden = false;
		}
		setOff();
	} 
	
	public void hideButton(){
		if (!hidden){
			Component[] rendArr;
			rendArr = gameObject.GetComponentsInChildren(typeof(Renderer), true);
			foreach (Component rend in rendArr){
				(rend as Renderer).enabled = false;
			}
			gameObject.active = false;
			hidden = true;
		}
	}
	
	
}
