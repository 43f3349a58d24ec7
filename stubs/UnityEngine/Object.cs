// Stand-in for the Unity engine (UnityEngine): objects, components and the transform hierarchy,
// enough for the game's scripts to run without the engine. Engine.cs runs the frames.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		string objectName = "";
		public virtual string name { get { return objectName; } set { objectName = value; } }

		// A destroyed object compares equal to null, as in the engine.
		public static bool operator ==(Object a, Object b) {
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object other ? this == other : (o == null && destroyed); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) {
			if ((object)obj != null) Engine.destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}
		public static Object Instantiate(Object original) { return Engine.Clone(original); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			Object clone = Engine.Clone(original);
			Transform t = clone is GameObject g ? g.transform : ((Component)clone).transform;
			t.position = position;
			t.rotation = rotation;
			return clone;
		}
		public static T[] FindObjectsOfType<T>() where T : Component {
			List<T> found = new List<T>();
			foreach (GameObject g in Engine.objects) {
				if (!g.inScene || !g.activeInHierarchy) continue;
				foreach (Component c in g.components) if (c is T t) found.Add(t);
			}
			return found.ToArray();
		}
		public static void DontDestroyOnLoad(Object target) {
			GameObject g = target as GameObject ?? ((Component)target).gameObject;
			g.keep = true;
		}
	}

	public sealed class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool active = true, prefab, keep;
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name) {
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}

		internal bool inScene { get { return !destroyed && !Root().prefab; } }
		GameObject Root() { Transform t = transform; while (t.parentT is not null) t = t.parentT; return t.gameObject; }

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parentT is null || transform.parentT.gameObject.activeInHierarchy); } }
		public void SetActive(bool value) {
			active = value;
			if (value) Engine.AwakeTree(this);
		}

		// The host's way to build objects; Awake runs at once on an active object of the scene.
		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour mb && inScene && activeInHierarchy) Engine.Awake(mb);
			return c;
		}

		public T GetComponent<T>() {
			foreach (Component c in components) if (c is T t) return t;
			return default(T);
		}
		public T[] GetComponents<T>() {
			List<T> found = new List<T>();
			foreach (Component c in components) if (c is T t) found.Add(t);
			return found.ToArray();
		}
		public T GetComponentInChildren<T>() {
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : default(T);
		}
		public T[] GetComponentsInChildren<T>() {
			List<T> found = new List<T>();
			if (activeInHierarchy) Collect(this, found);
			return found.ToArray();
		}
		static void Collect<T>(GameObject g, List<T> found) {
			if (!g.active) return;
			foreach (Component c in g.components) if (c is T t) found.Add(t);
			foreach (Transform child in g.transform.children.ToArray()) Collect(child.gameObject, found);
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null); }
		public void SendMessage(string methodName, object value) {
			bool received = false;
			if (activeInHierarchy) {
				foreach (Component c in components.ToArray()) {
					received |= Engine.Call(c, methodName, value);
				}
			}
			if (!received) Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name) { return First(g => g.name == name); }
		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag) { return First(g => g.tag == tag); }
		static GameObject First(Func<GameObject, bool> match) {
			foreach (GameObject g in Engine.objects) {
				if (match(g) && g.inScene && g.activeInHierarchy) return g;
			}
			return null;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
	}

	// Position only: a child keeps its offset from its parent, so it moves with it.
	public class Transform : Component {
		internal Transform parentT;
		internal List<Transform> children = new List<Transform>();
		internal Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position {
			get { return parentT is null ? localPosition : parentT.position + localPosition; }
			set { localPosition = parentT is null ? value : value - parentT.position; }
		}

		public Transform parent {
			get { return parentT; }
			set {
				Vector3 world = position;
				if (parentT is not null) parentT.children.Remove(this);
				parentT = value;
				if (value is not null) value.children.Add(this);
				position = world;
			}
		}

		/// <summary>
		/// Unity's Translate moves in the transform's own space by default, turned by its rotation;
		/// this stub adds the step in world space and ignores rotation.
		/// </summary>
		public void Translate(float x, float y, float z) { position = position + new Vector3(x, y, z); }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
	}

	public class MonoBehaviour : Component {
		public bool enabled = true;
		internal bool awoken, started;

		public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Timed(this, methodName, Time.time + time)); }
		public void StartCoroutine(string methodName) { Engine.StartRoutine(this, methodName); }
		public void StopCoroutine(string methodName) { Engine.routines.RemoveAll(r => r.owner == (object)this && r.method == methodName); }
	}
}
