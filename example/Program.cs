// The start: builds the engine's part of a scene (a camera with the touch router, a scene button and an
// interactive text label) and clicks the mouse at each "x,y" screen point given, printing what the scripts log.
// The button covers 416..608 by 336..432; the label "Play" starts at screen point 100,668.
using System.Globalization;
using UnityEngine;

public static class Program {
	public static void Main(string[] args) {
		GameObject eye = new GameObject("Main Camera");
		eye.tag = "MainCamera";
		eye.transform.position = new Vector3(0, 0, -10);
		eye.AddComponent(typeof(Camera));
		RayCastManager router = eye.AddComponent(typeof(RayCastManager)) as RayCastManager;
		router.layerMask = 1;

		GameObject button = new GameObject("PlayButton");
		GoSceneButton goScene = button.AddComponent(typeof(GoSceneButton)) as GoSceneButton;
		goScene.destinationScene = "level1";
		goScene.onState = state(button, "On");
		goScene.offState = state(button, "Off");
		BoxCollider box = button.AddComponent(typeof(BoxCollider)) as BoxCollider;
		box.size = new Vector3(2, 1, 1);

		// As a scene holds them: every component in place before the objects wake.
		GameObject text = new GameObject("Text");
		text.active = false;
		text.AddComponent(typeof(SpriteManager));
		text.AddComponent(typeof(SpriteConstructor));
		GameObject label = new GameObject("Label");
		label.active = false;
		label.transform.parent = text.transform;
		TextChunk chunk = label.AddComponent(typeof(TextChunk)) as TextChunk;
		chunk.displayText = "Play";
		chunk.screenLoc = new Vector2(100, 100);
		chunk.isInteractive = true;
		chunk.manager = text.AddComponent(typeof(TextManager)) as TextManager;
		text.active = true;

		Engine.Frame();
		foreach (string arg in args) {
			string[] xy = arg.Split(',');
			Input.mousePosition = new Vector3(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture), 0);
			Engine.Frame();
			Input.PressMouse();
			Engine.Frame();
			string picked = router.interactionObjects.length > 0 ? (router.interactionObjects[0] as InteractionObject).target.name : "nothing";
			Input.ReleaseMouse();
			Engine.Frames(2);
			Debug.Log("click at " + arg + ": picked " + picked + ", loaded level '" + Application.loadedLevelName + "'");
		}
	}

	private static Renderer state(GameObject button, string name) {
		GameObject child = new GameObject(name);
		child.transform.parent = button.transform;
		return child.AddComponent(typeof(Renderer)) as Renderer;
	}
}
