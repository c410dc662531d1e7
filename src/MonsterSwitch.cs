/*
 * Shows one of two renderers to reflect an on/off state: Start applies the inspector value of
 * activated, and each ball hit flips it through switchOn or switchOff, which subclasses override
 * to add effects.
 */
using UnityEngine;

[System.Serializable]
public class MonsterSwitch : MonoBehaviour {
	private bool isEnabled;
	public bool activated;
	public  Renderer onState;
	public  Renderer offState;
	public bool isToggle;
	
	public MonsterSwitch() : base () {
		isEnabled = true;
		activated = true;
		isToggle = true;
	}
	
	public virtual void Start (){
		setStartState();
	}
	
	public virtual void  setStartState (){
		switch(activated) {
			case true:
				onState.enabled = true;
				offState.enabled = false;
				break;
		
			case false:
				onState.enabled = false;
				offState.enabled = true;
				break;
		}
	}
	
	public virtual void switchOn() {
		activated = true;
		onState.enabled = true;
		offState.enabled = false;
	}
	public virtual void switchOff() {
		activated = false;
		onState.enabled = false;
		offState.enabled = true;
	}

	public virtual void  hitByBall (ContactPoint contact){
		Debug.Log("gotcha");
		if(isEnabled) {
			switch(activated) {
				case false:
					switchOn();
					break;
					
				case true:
					switchOff();
					break;
			}
			// With isToggle false the switch flips once and then ignores further hits, though each
			// hit still logs.
			if(!isToggle) isEnabled = false;
		}
	}
}
