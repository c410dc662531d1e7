/*
 * Moves every renderer-bearing object under a target onto an isolation layer and later puts them
 * back. Every object is restored to the target's own former layer, not to the layer that child had
 * before. destroy drops the reference, so a later resetLayer does nothing.
 */
using UnityEngine;

[System.Serializable]public class IsolationObject{

	public GameObject target;
	public int isolationLayer;
	public int formerLayer;
	public virtual void isolate( GameObject _target, int _isolationLayer){
		target = _target;
		isolationLayer = _isolationLayer;
		formerLayer = target.layer;
		Component[] rendArr;
		rendArr = target.GetComponentsInChildren(typeof(Renderer), true);
		foreach (Component rend in rendArr){
			GameObject goObj = (rend as Renderer).gameObject;
			goObj.layer = isolationLayer;
		}
	}
	
	public virtual void resetLayer(){
		if (target != null){
			Component[] rendArr;
			rendArr = target.GetComponentsInChildren(typeof(Renderer), true);
			foreach (Component rend in rendArr){
				GameObject goObj = (rend as Renderer).gameObject;
				goObj.layer = formerLayer;
			}
		}
	}
	
	public virtual void destroy(){
		target = null;
	}
}
