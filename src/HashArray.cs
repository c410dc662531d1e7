using UnityEngine;

/// <summary>
/// A list of objects that answers null when read past its end.
/// </summary>
[System.Serializable]public class HashArray : UnityScript.Lang.Array {

	public object Get(int index){
		if (index < length){
			return this[index];
		}
		return null;
	}
}
