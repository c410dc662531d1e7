/*
 * Turns off smoothSphereCollisions on the active MeshColliders in this object and its children at
 * start.
 */
using UnityEngine;

[System.Serializable]public class forceSphereCollisionOn : MonoBehaviour {

	public void Start (){
		Component[] colliderArray = GetComponentsInChildren(typeof(MeshCollider));
		foreach (Component col in colliderArray)
		{
			(col as MeshCollider).smoothSphereCollisions = false;
		}
	}
}
