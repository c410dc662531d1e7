/*
 * Button whose action resets saved stars through scoreData.wipeAllStars, unless isUsed is set.
 */
using UnityEngine;

[System.Serializable]
public class WipeScoresButton : RollOverButton {
	private bool isUsed;
	public ScoreData scoreData;
	
	public override void  doAction (){
		if(!isUsed) { 
			base.doAction();
			scoreData.wipeAllStars();
			Debug.Log("wipedScores");
		}
	}
}
