// Stand-in for the Unity engine's player loop and its static services (Time, Input, Screen, GUI, Debug,
// Application, PlayerPrefs, Resources, Social). Engine.Frame plays one frame; Input's setters play the
// device. Nothing is drawn, no scene is loaded and nothing is sent to Game Center.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class Engine {
		private static Collider hovered;

		// One frame: Start for new behaviours, the mouse enter/exit messages, then the frame's calls.
		public static void Frame() {
			Time.time += Time.deltaTime;
			List<MonoBehaviour> live = GameObject.scene.Where(g => g.active).SelectMany(g => g.components)
				.OfType<MonoBehaviour>().Where(b => b.awoken && b.enabled).ToList();
			foreach (MonoBehaviour b in live.Where(b => !b.started).ToList()) {
				b.started = true;
				b.call("Start", null);
			}
			hover();
			foreach (string message in new[] { "Update", "FixedUpdate", "LateUpdate", "OnGUI" }) {
				foreach (MonoBehaviour b in live) b.call(message, null);
			}
			Input.endFrame();
		}

		public static void Frames(int count) {
			for (int i = 0; i < count; i++) Frame();
		}

		// OnMouseEnter/OnMouseExit for the collider under the mouse, as the MainCamera sees it.
		private static void hover() {
			GameObject eye = GameObject.FindWithTag("MainCamera");
			Collider now = null;
			RaycastHit hit;
			if (eye != null && Physics.Raycast(eye.camera.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity, -1)) {
				now = hit.collider;
			}
			if (now == hovered) return;
			if (hovered) hovered.gameObject.SendMessage("OnMouseExit", SendMessageOptions.DontRequireReceiver);
			hovered = now;
			if (now != null) now.gameObject.SendMessage("OnMouseEnter", SendMessageOptions.DontRequireReceiver);
		}

		// A fresh start of the game: an empty scene, no saved prefs, time and input at rest.
		public static void Reset() {
			foreach (GameObject g in GameObject.scene) {
				g.destroyed = true;
				foreach (Component c in g.components) c.destroyed = true;
			}
			GameObject.scene.Clear();
			hovered = null;
			Time.time = 0;
			Input.mousePosition = new Vector3(0, 0, 0);
			Input.touches = new Touch[0];
			Input.ReleaseMouse();
			Input.endFrame();
			PlayerPrefs.values.Clear();
			Application.loadedLevelName = "";
			Screen.showCursor = true;
			GUI.lastImage = null;
		}
	}

	public static class Time {
		public static float time;
		public static float deltaTime = 0.02f;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public float deltaTime;
		public TouchPhase phase;
	}

	public static class Input {
		// Set by the device: where the mouse is and the touches of this frame.
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];
		private static bool held, down, up;

		public static int touchCount { get { return touches.Length; } }

		public static bool GetMouseButton(int button) {
			return button == 0 && held;
		}

		public static bool GetMouseButtonDown(int button) {
			return button == 0 && down;
		}

		public static bool GetMouseButtonUp(int button) {
			return button == 0 && up;
		}

		// Button 0 goes down or up before the next frame; both in one frame give Down and Up together.
		public static void PressMouse() {
			held = down = true;
		}

		public static void ReleaseMouse() {
			held = false;
			up = true;
		}

		internal static void endFrame() {
			down = up = false;
		}
	}

	public static class Screen {
		public static int width = 1024;
		public static int height = 768;
		public static bool showCursor = true;
	}

	public static class GUI {
		// The last texture drawn and where; nothing is shown.
		public static Texture lastImage;
		public static Rect lastPosition;

		public static void Label(Rect position, Texture image) {
			lastPosition = position;
			lastImage = image;
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}

		public static void LogError(object message) {
			Console.WriteLine("Error: " + message);
		}
	}

	public static class Application {
		public static string loadedLevelName = "";

		// No scenes exist here: the name is recorded and logged.
		public static void LoadLevel(string name) {
			Debug.Log("LoadLevel " + name);
			loadedLevelName = name;
		}
	}

	public static class PlayerPrefs {
		internal static Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue) {
			int value;
			return values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) {
			values[key] = value;
		}
	}

	public static class Resources {
		// Reads the Resources folder shipped beside the program. A .prefab is a line per component,
		// "Type field=resource ...", each field taking another loaded resource; any other file is a texture.
		public static Object Load(string path) {
			string file = Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources"), path + ".*").FirstOrDefault();
			if (file == null) return null;
			if (Path.GetExtension(file) != ".prefab") return new Texture2D { name = path };
			GameObject prefab = new GameObject(path, false);
			foreach (string line in File.ReadAllLines(file)) {
				string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
				if (words.Length == 0 || words[0].StartsWith("#")) continue;
				Component c = prefab.AddComponent(words[0]);
				foreach (string[] pair in words.Skip(1).Select(w => w.Split('='))) {
					c.GetType().GetField(pair[0]).SetValue(c, Load(pair[1]));
				}
			}
			return prefab;
		}
	}

	public static class Social {
		// Game Center stand-in: logs the report and answers that it was taken.
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) {
			Debug.Log("Social.ReportProgress " + achievementID + " " + progress);
			callback(true);
		}
	}
}
