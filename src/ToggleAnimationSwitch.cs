/*
 * Switch whose on and off transitions both run toggleAnimations: an Animation that is not playing
 * is started, and one that is playing has every state's speed flipped between 0 and 1, pausing or
 * resuming it.
 */
using UnityEngine;

[System.Serializable]
public class ToggleAnimationSwitch : MonsterSwitch {

	public  Animation[] animations;
	private bool animationsGathered;
	public  AnimationState[] animationStates;
	
	public bool shootAchievement;
	
	public override void Start() {
		base.Start();
	}
	
	public virtual void gatherAnimations() {
		if (!animationsGathered) {
			animationsGathered = true;
		}
	}
	
	public override void switchOn() {
		print("hello:");
		toggleAnimations();
		base.switchOn();
		// The achievement is reported on every switch-on while shootAchievement is set, not only
		// the first.
		if(shootAchievement) {
			Debug.Log("hiddenSwitch");
			AchievementHandler.ReportAchievement(GCACHIEVEMENTS.HIDDEN_SWITCH);
		}
	}
	public override void switchOff() {
		toggleAnimations();
		base.switchOff();
	}
	
	public virtual void toggleAnimations() {
		gatherAnimations();
		var i = 0;
		var animationCount = animations.Length;
		for(i = 0; i < animationCount;i = i+1) {
			var myAnimation = animations[i];
			if(!myAnimation.isPlaying) {
				myAnimation.Play();
			} else {
				foreach (AnimationState state in myAnimation) {
					if(state.speed <= 0) {
						state.speed = 1;
					} else {
						state.speed = 0;
					}
				}
			}
		}
	}
}
