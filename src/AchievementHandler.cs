using UnityEngine;

[System.Serializable]public enum GamePlayType { IOS, IOS_LITE, APP }

[System.Serializable]public enum GCACHIEVEMENTS { HIDDEN_SWITCH }

/// <summary>
/// Knows which build of the game is running and reports achievements to Game Center.
/// </summary>
[System.Serializable]public class AchievementHandler : MonoBehaviour {

	public static GamePlayType gamePlayType = GamePlayType.IOS;
	
	public static void ReportAchievement(GCACHIEVEMENTS id){
		Social.ReportProgress(id.ToString(), 100.0, success => Debug.Log("achievement " + id + " reported: " + success));
	}
}
