/*
 * A button whose action changes scene only once. It hands destinationScene to a SceneHopper
 * object's QueueNextScene when one exists, and otherwise loads the level directly.
 */
using UnityEngine;

[System.Serializable]public class GoSceneButton : RollOverButton {

	public string destinationScene = "navigation_MAC";
	private bool isUsed = false;
	
	public override void doAction(){
		if (!isUsed){
			base.doAction();
			isUsed = true;
			GoScene();
		}
	}
		
	public void GoScene(){
		GameObject go = GameObject.Find("SceneHopper");
		if (go != null){
			go.SendMessage("QueueNextScene",destinationScene); 
		}else{	
			Application.LoadLevel(destinationScene);
		}
	}

}
