/*
 * Switch that tells every target object to run onSwitchOn or onSwitchOff before updating its own
 * renderers.
 */
using UnityEngine;

[System.Serializable]
public class SendMessageSwitch : MonsterSwitch {
	public GameObject[] targets;
	
	public bool shootAchievement;
	
	public override void Start() {
		base.Start();
	}
	
	public virtual void onSwitchOn() {
	}
	
	public virtual void onSwitchOff() {
	}

	public override void switchOn() {
		print("hello:");
		foreach (var target in targets) {
			// Null entries are skipped, and DontRequireReceiver lets targets without a matching
			// method ignore the message.
			if(target != null) target.SendMessage("onSwitchOn",null,SendMessageOptions.DontRequireReceiver);
		}
		base.switchOn();
		
	}
	public override void switchOff() {
		foreach (var target in targets) {
			if(target != null) target.SendMessage("onSwitchOff",null,SendMessageOptions.DontRequireReceiver);
		}
		base.switchOff();
	}
}
