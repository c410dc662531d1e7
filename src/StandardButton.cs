/*
 * A button with no visible states. It only tracks isOn, which a touch sets when it begins on the
 * button. Lost or cancelled touches and mouse exit clear it. doAction plays any AudioSource when a
 * touch ends while isOn is still set. Start finds or creates CursorControl the same way
 * RollOverButton does and shows the arrow.
 */
using UnityEngine;

[System.Serializable]public class StandardButton : InteractiveGameObject {

	public bool isOn = false;
	private bool isMouseOver = false;
	
	private CursorDisplay cursor;

	public override void Start () {
		GameObject go = GameObject.Find("CursorControl");
		if (go == null){
			go = Instantiate(Resources.Load("cursorController")) as GameObject;
			go.name = "CursorControl";
		}
		cursor = go.GetComponent(typeof(CursorDisplay)) as CursorDisplay;
		cursor.showArrow();
	
		base.Start();
	}
	
	public void OnMouseExit(){
		if (isOn){
			cursor.showArrow();
			setOff();
		}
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
			doAction();
		}
	}
	
	/// <summary>
	/// Clearing isOn here keeps a touch that slid off from firing doAction on release.
	/// </summary>
	public override void onLostTouch (InteractionObject io ){
		setOff();
	}

	public override void onCancelTouch ( InteractionObject io ){
		setOff();
	} 
	
	public virtual void doAction(){
		AudioSource evSource = gameObject.GetComponent(typeof(AudioSource)) as AudioSource;
		if (evSource != null){
			evSource.Play();		
		}
	}
	
	public void setOn(){
		isOn = true;
	}
	
	public void setOff(){
		isOn = false;
		
	}
	
	
}
