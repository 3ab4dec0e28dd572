// Stand-in for the core of Unity's engine (UnityEngine): objects, components, the hierarchy, prefab copies and the
// player's frame loop, with only the members that the scripts in src/ and the example call. Unity is not on these
// machines; this lets the scripts run as they would in its player.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// As in Unity, a destroyed object tests false.
		public static implicit operator bool(Object exists) { return (object)exists != null && !exists.destroyed; }

		public static Object Instantiate(Object original) {
			if ((object)original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			return Engine.Clone((GameObject)original);
		}

		// Takes effect at the end of the frame; destroying an asset such as a Material frees nothing here.
		public static void Destroy(Object obj) { Engine.doomed.Add(obj); }

		// The stand-in never unloads a scene, so every object already survives.
		public static void DontDestroyOnLoad(Object target) { }
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;
	}

	public class Transform : Component, IEnumerable {
		internal List<Transform> children = new List<Transform>();
		Transform up;
		public Vector3 localPosition;

		// Keeps the world position, as Unity's parent setter does.
		public Transform parent {
			get { return up; }
			set {
				Vector3 world = position;
				if (up != null) up.children.Remove(this);
				up = value;
				if (value != null) value.children.Add(this);
				localPosition = value == null ? world : world - value.position;
			}
		}

		public Vector3 position { get { return up == null ? localPosition : up.position + localPosition; } }

		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
	}

	public class RectTransform : Transform { }

	public sealed class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool asset;

		public GameObject(string name) {
			this.name = name;
			transform = new RectTransform();
			Attach(transform);
			Engine.objects.Add(this);
		}

		public Transform transform { get; private set; }
		public bool activeSelf { get; internal set; } = true;

		public bool activeInHierarchy {
			get {
				Transform up = transform.parent;
				return !destroyed && activeSelf && (up == null ? !asset : up.gameObject.activeInHierarchy);
			}
		}

		public void SetActive(bool value) {
			bool was = activeInHierarchy;
			activeSelf = value;
			if (!was && activeInHierarchy) Engine.Awake(this);
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }

		public T AddComponent<T>() where T : Component, new() {
			// A TextMesh brings its Renderer, as its RequireComponent does in Unity.
			if (typeof(T) == typeof(TextMesh) && GetComponent<Renderer>() == null) AddComponent<Renderer>();
			T added = new T();
			Attach(added);
			if (activeInHierarchy) Engine.Awake(this);
			return added;
		}

		internal void Attach(Component component) {
			component.gameObject = this;
			components.Add(component);
		}

		public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy); }
	}

	/// <summary>
	/// The player's loop, which the example drives: each Frame runs Start for the components that have not started
	/// and Update for all that are active, then the frame's Destroy calls, then advances the clock by 1/60 s.
	/// </summary>
	public static class Engine {
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> doomed = new List<Object>();
		internal static Vector3 pointer;
		internal static bool pressed, wasPressed;
		internal static int frames;
		static Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

		public static void Frame() {
			// Objects made during this frame join from the next.
			List<MonoBehaviour> live = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour b in live) if (!b.started && Runs(b)) { b.started = true; Send(b, "Start"); }
			foreach (MonoBehaviour b in live) if (b.started && Runs(b)) Send(b, "Update");
			foreach (Object o in doomed.ToList()) Remove(o);
			doomed.Clear();
			frames++;
			wasPressed = pressed;
		}

		/// <summary>Puts the one pointer at a screen position, pressed or not, from the next frame on.</summary>
		public static void Pointer(Vector3 position, bool down) {
			pointer = position;
			pressed = down;
		}

		/// <summary>The scene's top objects, in the order they were made.</summary>
		public static IEnumerable<GameObject> Roots() { return objects.Where(o => o.transform.parent == null && !o.asset).ToList(); }

		static bool Runs(MonoBehaviour b) { return !b.destroyed && b.gameObject.activeInHierarchy; }

		// Unity finds Awake, Start and Update by name, private or public.
		static void Send(MonoBehaviour b, string message) {
			(Type, string) key = (b.GetType(), message);
			if (!messages.TryGetValue(key, out MethodInfo method))
				messages[key] = method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (method != null) method.Invoke(b, null);
		}

		internal static void Awake(GameObject g) {
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
				if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
			foreach (Transform child in g.transform) if (child.gameObject.activeSelf) Awake(child.gameObject);
		}

		static void Remove(Object o) {
			if (o is GameObject g && !g.destroyed) {
				if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
				Drop(g);
			}
		}

		static void Drop(GameObject g) {
			g.destroyed = true;
			objects.Remove(g);
			foreach (Component c in g.components) c.destroyed = true;
			foreach (Transform child in g.transform) Drop(child.gameObject);
		}

		// A prefab's copy: the same objects and components with their serialized fields, and references inside
		// the prefab pointed at the copy's own parts, as Unity's Instantiate does.
		internal static GameObject Clone(GameObject original) {
			var map = new Dictionary<Object, Object>();
			GameObject copy = Copy(original, null, map);
			foreach (KeyValuePair<Object, Object> pair in map.Where(p => p.Key is Component))
				foreach (FieldInfo field in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
					if (!field.IsNotSerialized) field.SetValue(pair.Value, Remap(field.GetValue(pair.Key), map));
			copy.name = original.name + "(Clone)";
			copy.asset = false;
			if (copy.activeInHierarchy) Awake(copy);
			return copy;
		}

		static GameObject Copy(GameObject from, Transform parent, Dictionary<Object, Object> map) {
			var to = new GameObject(from.name) { asset = true, activeSelf = from.activeSelf };
			to.transform.parent = parent;
			map[from] = to;
			map[from.transform] = to.transform;
			foreach (Component c in from.components.Where(c => !(c is Transform))) {
				var made = (Component)Activator.CreateInstance(c.GetType());
				to.Attach(made);
				map[c] = made;
			}
			foreach (Transform child in from.transform) Copy(child.gameObject, to.transform, map);
			return to;
		}

		static object Remap(object value, Dictionary<Object, Object> map) {
			if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
			if (value is Object[] list) {
				var copy = (Object[])list.Clone();
				for (int i = 0; i < copy.Length; i++) copy[i] = (Object)Remap(copy[i], map);
				return copy;
			}
			if (value is Events.UnityEvent e) return e.Copy(target => Remap(target, map));
			return value;
		}
	}
}
