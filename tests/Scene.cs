using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The engine's state is shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game afresh and builds its objects as a scene would hold them.
public class Scene {
	public Scene() {
		Engine.Reset();
	}

	protected static GameObject make(string name, float x, float y) {
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, 0);
		return go;
	}

	protected static T add<T>(GameObject go) where T : Component {
		return go.AddComponent(typeof(T)) as T;
	}

	// The main camera at the origin with the touch router; screen point 512,384 looks at world 0,0.
	protected static RayCastManager router() {
		GameObject eye = make("Main Camera", 0, 0);
		eye.tag = "MainCamera";
		eye.transform.position = new Vector3(0, 0, -10);
		add<Camera>(eye);
		RayCastManager rcm = add<RayCastManager>(eye);
		rcm.layerMask = 1;
		return rcm;
	}

	protected static Renderer state(GameObject parent) {
		GameObject child = new GameObject("state");
		child.transform.parent = parent.transform;
		return add<Renderer>(child);
	}

	// A button at world 0,0 (screen 512,384) with its states, box and sound.
	protected static T button<T>() where T : InteractiveGameObject {
		GameObject go = make("button", 0, 0);
		add<BoxCollider>(go);
		add<AudioSource>(go);
		T b = add<T>(go);
		if (b is RollOverButton r) {
			r.onState = state(go);
			r.offState = state(go);
		}
		Engine.Frame();
		return b;
	}

	// As a scene holds them: both components in place before the object wakes.
	protected static SpriteConstructor spriteMaker() {
		GameObject go = make("sprites", 0, 0);
		go.active = false;
		add<SpriteManager>(go);
		SpriteConstructor maker = add<SpriteConstructor>(go);
		go.active = true;
		return maker;
	}

	protected static Touch finger(int id, TouchPhase phase, float x, float y, float dx = 0) {
		return new Touch { fingerId = id, phase = phase, position = new Vector2(x, y), deltaPosition = new Vector2(dx, 0) };
	}

	// A finger presses the button at 512,384, slides off it and lifts.
	protected static void slideOff() {
		touch(finger(0, TouchPhase.Began, 512, 384));
		touch(finger(0, TouchPhase.Moved, 900, 100, 20));
		touch(finger(0, TouchPhase.Ended, 900, 100));
	}

	protected static void touch(params Touch[] touches) {
		Input.touches = touches;
		Engine.Frame();
		Input.touches = new Touch[0];
	}

	protected static void click(float x, float y) {
		Input.mousePosition = new Vector3(x, y, 0);
		Engine.Frame();
		Input.PressMouse();
		Engine.Frame();
		Input.ReleaseMouse();
		Engine.Frame();
	}

	protected static string logOf(Action act) {
		System.IO.TextWriter was = Console.Out;
		System.IO.StringWriter log = new System.IO.StringWriter();
		Console.SetOut(log);
		try {
			act();
		} finally {
			Console.SetOut(was);
		}
		return log.ToString();
	}
}

// A touch target of the game that notes each message it is sent.
public class Probe : InteractiveGameObject {
	public List<string> heard = new List<string>();
	public InteractionObject last;

	private void hear(string what, InteractionObject io) {
		heard.Add(what);
		last = io;
	}

	public override void onBeginTouch(InteractionObject io) { hear("begin", io); }
	public override void onMoveTouch(InteractionObject io) { hear("move", io); }
	public override void onLostTouch(InteractionObject io) { hear("lost", io); }
	public override void onStationaryTouch(InteractionObject io) { hear("stationary", io); }
	public override void onEndTouch(InteractionObject io) { hear("end", io); }
	public override void onCancelTouch(InteractionObject io) { hear("cancel", io); }
	public void onClearUpTouch(InteractionObject io) { hear("clear", io); }
	public MonsterSwitch watched;
	public void onSwitchOn() { heard.Add("on, switch was " + watched.activated); }
	public void onSwitchOff() { heard.Add("off, switch was " + watched.activated); }
	public void QueueNextScene(string scene) { heard.Add("queue " + scene); }
}
