/*
 * Reads and resets per-level star counts kept in PlayerPrefs under keys of the form
 * World{zone}_level{n}_stars, and maps the loaded scene to such a key. The zone scans find zones
 * through LevelNames components among this object's children, matched by object name, and read
 * levels 1 through bonusLevelLimit, which Awake sets.
 */
using UnityEngine;

[System.Serializable]
public class ScoreData : MonoBehaviour {
	private int bonusLevelLimit;
	
	public ScoreData() : base () {
		bonusLevelLimit = 20;
	}
	
	public virtual void  Awake () {
	    var gamestate = AchievementHandler.gamePlayType ;
	    switch (gamestate) {
	    	case GamePlayType.IOS:
	    		bonusLevelLimit = 20;
	    		break;
	    	case GamePlayType.IOS_LITE:
	    		bonusLevelLimit = 16;
	    		break;
	    	case GamePlayType.APP:
	    		bonusLevelLimit = 20;
	    		break;
	    	default:
	    		break;
	  	}
	  	bonusLevelLimit = 30;
	}

	/// <summary>
	/// Zones other than 1 to 4 fall through and return 0, the same as zone 1.
	/// </summary>
	public virtual int getLockLimit (int zone) {
		int returnVal = 0;
		switch (zone) {
			case 1:
				returnVal = 0;
				break;
			case 2:
				returnVal = 50;
				break;
			case 3:
				returnVal = 105;
				break;
			case 4:
				returnVal = 120;
				break;
		}
		return returnVal;
	}
	public virtual  int getTotalStars (){
		// iterate over every zone from 1 to zoneLimit and every level between 1 and levelLimit and sum all the stars
		int returnVal = 0;
		// The zone range here is fixed at 1 to 20 and does not consult the child LevelNames, so
		// keys for absent zones just add their default of 0.
		var zoneLimit = 20;
		for(var zone = 1; zone <= zoneLimit; zone++) {
			for(var levelNumber = 1; levelNumber <= bonusLevelLimit; levelNumber++) {
				var fullLoc = "World"+zone+"_level"+levelNumber;
				var starVal = PlayerPrefs.GetInt(fullLoc+"_stars",0);
				returnVal = returnVal + starVal;
				Debug.Log("cnt :"+returnVal+" "+starVal);
			}
		}
		Debug.Log("total stars :"+returnVal);
		return returnVal;
	}
	
	public virtual  int getZoneCompletionStatus (int zone){
		float comp = 0;
		float compDen = 0;

		var levels = gameObject.GetComponentsInChildren(typeof(LevelNames));	
		foreach (var level in levels) {
			var testLevel = level as LevelNames;
			// A child whose name matches the zone adds bonusLevelLimit levels to the denominator;
			// two children with the same name count the zone twice, which leaves the percentage
			// unchanged. Example: limit 20 with 10 levels holding at least one star gives 100 * 10
			// / 20 = 50.
			if(testLevel.gameObject.name == ""+zone) {
				for(var levelNumber = 1; levelNumber <= bonusLevelLimit; levelNumber++) {
					var fullLoc = "World"+zone+"_level"+levelNumber;
					var starVal = PlayerPrefs.GetInt(fullLoc+"_stars",0);
					if(starVal > 0)
						comp++;
					compDen+= 1f;
				}
				
			}
		}
		return (int) (100 * (comp / compDen));
	}
	
		public virtual  int getZoneCompletionStatusStars (int zone){
		float comp = 0;
		float compDen = 0;

		var levels = gameObject.GetComponentsInChildren(typeof(LevelNames));	
		foreach (var level in levels) {
			var testLevel = level as LevelNames;
			if(testLevel.gameObject.name == ""+zone) {
				for(var levelNumber = 1; levelNumber <= bonusLevelLimit; levelNumber++) {
					var fullLoc = "World"+zone+"_level"+levelNumber;
					var starVal = PlayerPrefs.GetInt(fullLoc+"_stars",0);
					// Same percentage as getZoneCompletionStatus, but a level counts only once it
					// has 3 or more stars.
					if(starVal >= 3)
						comp++;
					compDen+= 1f;
				}
				
			}
		}
		return (int) (100 * (comp / compDen));
	}
	
	public virtual int getZoneStars(int zone) {
		// iterate over all numbers between 1 and levelLimit and sum all the stars
		int returnVal = 0;
		
		var levels = gameObject.GetComponentsInChildren(typeof(LevelNames));	
		foreach (var level in levels) {
			var testLevel = level as LevelNames;
			if(testLevel.gameObject.name == ""+zone) {
				for(var levelNumber = 1; levelNumber <= bonusLevelLimit; levelNumber++) {
					var fullLoc = "World"+zone+"_level"+levelNumber;
					var starVal = PlayerPrefs.GetInt(fullLoc+"_stars",0);
					returnVal = returnVal + starVal;
				}
				
			}
		}
		return returnVal;
	}
	
	/// <summary>
	/// Zones are numbered by child order, not by object name, and the levels the scans read are
	/// reset; level 1 stays unlocked.
	/// </summary>
	public virtual int wipeAllStars() {
		int returnVal = 0;
		int worldCount = 1;
		var levels = gameObject.GetComponentsInChildren(typeof(LevelNames));	
		foreach (var level in levels) {
			var testLevel = level as LevelNames;
			for(var levelNumber = 1; levelNumber <= bonusLevelLimit; levelNumber++) {
				var fullLoc = "World"+worldCount+"_level"+levelNumber;
				PlayerPrefs.SetInt(fullLoc+"_stars",0);
				// Level 1's _locked key is never written, while every later level gets 1; the
				// method returns 0 in all cases.
				if(levelNumber != 1) PlayerPrefs.SetInt(fullLoc+"_locked",1);
			}
			worldCount++;
		}

		return returnVal;
	}
	
	public virtual string getCurrentLevelDefinition() {
		var worldNameHolder = GameObject.Find("_LevelNames");
		var testString  = Application.loadedLevelName;
		string levelString = null;
		
		var worldDef= "World1_level";
		var levelNumber = 1;
		var levelName= "navigation_MAC";
		
		// Without a _LevelNames object, or when no listed name equals the loaded scene, the
		// default navigation_MAC is returned.
		if(worldNameHolder != null) {
			var levels = worldNameHolder.GetComponentsInChildren(typeof(LevelNames));	
			foreach (var level in levels) {
				var testLevel = level as LevelNames;
				var levelArray = testLevel.levelNames;
				// Numbering restarts at 1 for each LevelNames child and follows array order; a
				// later match overwrites an earlier one. Example: a child named 2 with levelNames
				// [a, b, c] while scene b is loaded gives World2_level2.
				levelNumber = 1;
				worldDef= "World"+testLevel.gameObject.name+"_level";
				for(var i = 0; i < levelArray.Length;i++) {
					levelString = levelArray[i];
					if(levelString == testString) {
						levelName = worldDef+levelNumber;
					}
					levelNumber = levelNumber + 1;
				}
			}
		}
		return levelName;
		
	}
}
