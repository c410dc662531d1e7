// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform): a plain list of scene objects whose behaviours Engine drives by name, as the engine does.
// It is not the engine; it holds only what the scripts in src/ call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object {
		public string name;
		internal bool destroyed;

		// The engine's null test: a destroyed object counts as missing.
		public static implicit operator bool(Object o) {
			return o != null && !o.destroyed;
		}

		// Copies a GameObject with its components into the scene; children are not copied.
		public static Object Instantiate(Object original) {
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.transform.position = source.transform.position;
			copy.transform.rotation = source.transform.rotation;
			foreach (Component c in source.components) {
				Component clone = (Component)c.MemberwiseClone();
				clone.gameObject = copy;
				if (clone is MonoBehaviour b) b.awoken = b.started = false;
				copy.components.Add(clone);
			}
			copy.awake();
			return copy;
		}

		// Application.LoadLevel unloads nothing here, so every object already survives a load.
		public static void DontDestroyOnLoad(Object target) {
		}
	}

	public sealed class GameObject : Object {
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		private bool inScene;
		private bool isActive = true;
		public string tag = "Untagged";
		public int layer;
		public Transform transform;

		public GameObject() : this("New Game Object") {
		}

		public GameObject(string name) : this(name, true) {
		}

		// A prefab loaded by Resources is held outside the scene: it gets no Awake and no frames.
		internal GameObject(string name, bool inScene) {
			this.name = name;
			this.inScene = inScene;
			transform = new Transform();
			transform.gameObject = this;
			if (inScene) scene.Add(this);
		}

		public bool active {
			get { return isActive; }
			set {
				isActive = value;
				awake();
			}
		}

		public Collider collider { get { return GetComponent(typeof(Collider)) as Collider; } }
		public Camera camera { get { return GetComponent(typeof(Camera)) as Camera; } }

		// Awake runs once, when a behaviour is added to an active object or its object becomes active.
		internal void awake() {
			if (!inScene || !isActive) return;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray()) {
				if (b.awoken) continue;
				b.awoken = true;
				b.call("Awake", null);
			}
		}

		public Component AddComponent(Type componentType) {
			Component c = (Component)Activator.CreateInstance(componentType);
			c.gameObject = this;
			components.Add(c);
			awake();
			return c;
		}

		public Component AddComponent(string className) {
			return AddComponent(AppDomain.CurrentDomain.GetAssemblies().SelectMany(types)
				.First(t => t.Name == className && typeof(Component).IsAssignableFrom(t)));
		}

		private static IEnumerable<Type> types(Assembly assembly) {
			try {
				return assembly.GetTypes();
			} catch (ReflectionTypeLoadException e) {
				return e.Types.Where(t => t != null);
			}
		}

		public Component GetComponent(Type type) {
			return components.FirstOrDefault(type.IsInstanceOfType);
		}

		public Component GetComponent(string type) {
			return components.FirstOrDefault(c => c.GetType().Name == type);
		}

		public Component[] GetComponentsInChildren(Type type) {
			return GetComponentsInChildren(type, false);
		}

		public Component[] GetComponentsInChildren(Type type, bool includeInactive) {
			List<Component> found = new List<Component>();
			collect(type, includeInactive, found);
			return found.ToArray();
		}

		private void collect(Type type, bool includeInactive, List<Component> found) {
			if (!isActive && !includeInactive) return;
			found.AddRange(components.Where(type.IsInstanceOfType));
			foreach (Transform child in transform.children) child.gameObject.collect(type, includeInactive, found);
		}

		public void SendMessage(string methodName) {
			SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, object value) {
			SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, SendMessageOptions options) {
			SendMessage(methodName, null, options);
		}

		// Calls the named method on every behaviour of this object.
		public void SendMessage(string methodName, object value, SendMessageOptions options) {
			bool answered = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray()) {
				answered |= b.call(methodName, value);
			}
			if (!answered && options == SendMessageOptions.RequireReceiver) {
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		public static GameObject Find(string name) {
			return scene.FirstOrDefault(g => g.isActive && g.name == name);
		}

		public static GameObject FindWithTag(string tag) {
			return scene.FirstOrDefault(g => g.isActive && g.tag == tag);
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public Collider collider { get { return gameObject.collider; } }
		public Camera camera { get { return gameObject.camera; } }

		public Component GetComponent(Type type) {
			return gameObject.GetComponent(type);
		}

		public Component[] GetComponentsInChildren(Type type) {
			return gameObject.GetComponentsInChildren(type);
		}

		public void SendMessage(string methodName, SendMessageOptions options) {
			gameObject.SendMessage(methodName, options);
		}
	}

	public class Transform : Component {
		// World placement; a parent holds its children for the *InChildren lookups and does not move them.
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		internal List<Transform> children = new List<Transform>();
		private Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken;
		internal bool started;

		public static void print(object message) {
			Debug.Log(message);
		}

		// Calls a method of this name taking no argument or one, as the engine does for messages.
		internal bool call(string methodName, object value) {
			MethodInfo method = GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length <= 1);
			if (method == null) return false;
			object[] args = method.GetParameters().Length == 0 ? null : new object[] { value };
			method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
			return true;
		}
	}
}
