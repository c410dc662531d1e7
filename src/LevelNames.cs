using UnityEngine;

/// <summary>
/// The scenes of one zone, in level order; the object's name is the zone number.
/// </summary>
[System.Serializable]public class LevelNames : MonoBehaviour {

	public string[] levelNames;
}
