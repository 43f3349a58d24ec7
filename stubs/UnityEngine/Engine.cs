// Stand-in for the Unity engine's player loop (not part of the engine's own surface): the host,
// the example or a test, plays frames with Step or Run and clears the scene with Reset.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		internal class Timed {
			public MonoBehaviour owner;
			public string method;
			public float due;
			public IEnumerator routine;
			public int frame;
			public Timed(MonoBehaviour owner, string method, float due) { this.owner = owner; this.method = method; this.due = due; }
		}

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		internal static List<Timed> invokes = new List<Timed>();
		internal static List<Timed> routines = new List<Timed>();
		internal static string pendingLevel;
		static int frame;

		/// <summary>Builds the named scene's objects once LoadLevel has cleared the old ones.</summary>
		public static Action<string> sceneLoader;

		/// <summary>An object kept out of the scene, to be copied with Instantiate.</summary>
		public static GameObject Prefab(string name) {
			GameObject g = new GameObject(name);
			g.prefab = true;
			return g;
		}

		/// <summary>One frame: Start, Update, trigger contacts, due Invokes and coroutines, then the
		/// frame's end.</summary>
		public static void Step(float dt = 1f / 60f) {
			frame++;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour mb in Behaviours()) {
				if (Runs(mb) && !mb.started) {
					mb.started = true;
					Call(mb, "Start", null);
				}
			}
			foreach (MonoBehaviour mb in Behaviours()) {
				if (Runs(mb) && mb.started) Call(mb, "Update", null);
			}
			Contacts();
			foreach (Timed t in invokes.ToArray()) {
				if (t.owner.destroyed) invokes.Remove(t);
				else if (Time.time >= t.due) {
					invokes.Remove(t);
					Call(t.owner, t.method, null);
				}
			}
			foreach (Timed r in routines.ToArray()) {
				// Here a routine keeps advancing while its object is inactive, whereas Unity stops
				// coroutines when their GameObject is deactivated.
				if (r.owner.destroyed) routines.Remove(r);
				else if (Time.time >= r.due && frame > r.frame && routines.Contains(r)) Advance(r);
			}
			foreach (KeyValuePair<Object, float> d in destroys.ToArray()) {
				if (Time.time >= d.Value) {
					destroys.Remove(d);
					Kill(d.Key);
				}
			}
			if (pendingLevel != null) {
				string level = pendingLevel;
				pendingLevel = null;
				foreach (GameObject g in objects.ToArray()) {
					if (g.transform.parentT is null && !g.keep && !g.prefab) Kill(g);
				}
				Application.loadedLevelName = level;
				if (sceneLoader != null) sceneLoader(level);
			}
		}

		/// <summary>Plays frames for the given span of real time.</summary>
		public static void Run(float seconds, float dt = 1f / 60f) {
			for (float t = dt / 2; t < seconds; t += dt) Step(dt);
		}

		/// <summary>Clears the scene, time and what the host set, for the next test.</summary>
		public static void Reset() {
			foreach (GameObject g in objects.ToArray()) Kill(g);
			objects.Clear();
			destroys.Clear();
			invokes.Clear();
			routines.Clear();
			touching.Clear();
			pendingLevel = null;
			sceneLoader = null;
			Time.time = 0;
			Time.deltaTime = 0;
			Time.timeScale = 1;
			Input.mouseButton = new bool[3];
			Input.touches.Clear();
			Resources.assets.Clear();
			Camera.current = null;
			Application.loadedLevelName = "";
			Application.systemLanguage = SystemLanguage.English;
		}

		static List<MonoBehaviour> Behaviours() {
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject g in objects.ToArray()) {
				foreach (Component c in g.components) if (c is MonoBehaviour mb) list.Add(mb);
			}
			return list;
		}

		static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

		// The one part of physics simulated: box colliders of active objects (centred on the object,
		// size times its scale) that begin to overlap each get OnTriggerEnter with the other's.
		static void Contacts() {
			List<BoxCollider> boxes = new List<BoxCollider>();
			foreach (GameObject g in objects) {
				// Any two overlapping box colliders fire OnTriggerEnter here, while Unity needs a
				// trigger collider and a Rigidbody. No OnTriggerStay or OnTriggerExit is sent.
				if (g.inScene && g.activeInHierarchy) foreach (Component c in g.components) if (c is BoxCollider b) boxes.Add(b);
			}
			HashSet<(BoxCollider, BoxCollider)> now = new HashSet<(BoxCollider, BoxCollider)>();
			for (int i = 0; i < boxes.Count; i++) {
				for (int j = i + 1; j < boxes.Count; j++) {
					if (!Overlap(boxes[i], boxes[j])) continue;
					now.Add((boxes[i], boxes[j]));
					if (touching.Contains((boxes[i], boxes[j]))) continue;
					Trigger(boxes[i].gameObject, boxes[j]);
					Trigger(boxes[j].gameObject, boxes[i]);
				}
			}
			touching = now;
		}

		static bool Overlap(BoxCollider a, BoxCollider b) {
			Vector3 d = a.transform.position - b.transform.position, sa = a.size, sb = b.size, ka = a.transform.localScale, kb = b.transform.localScale;
			// Boxes are axis-aligned and scaled by local scale, while Unity rotates them and uses
			// world scale and the collider's center offset.
			return Math.Abs(d.x) * 2 < sa.x * ka.x + sb.x * kb.x && Math.Abs(d.y) * 2 < sa.y * ka.y + sb.y * kb.y
				&& Math.Abs(d.z) * 2 < sa.z * ka.z + sb.z * kb.z;
		}

		static void Trigger(GameObject g, Collider other) {
			foreach (Component c in g.components.ToArray()) {
				if (c is MonoBehaviour && !c.destroyed) Call(c, "OnTriggerEnter", other);
			}
		}

		static bool Runs(MonoBehaviour mb) {
			return !mb.destroyed && mb.enabled && mb.gameObject.inScene && mb.gameObject.activeInHierarchy;
		}

		static readonly BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		// Finds a message by name, public or private, taking no value or the one given.
		static MethodInfo Find(Type type, string name, bool withValue) {
			for (Type t = type; t != null && t != typeof(Component); t = t.BaseType) {
				foreach (MethodInfo m in t.GetMethods(Flags)) {
					int n = m.GetParameters().Length;
					if (m.Name == name && (n == 0 || (n == 1 && withValue))) return m;
				}
			}
			return null;
		}

		internal static bool Call(Component c, string name, object value) {
			object result;
			return Call(c, name, value, out result);
		}

		static bool Call(Component c, string name, object value, out object result) {
			result = null;
			MethodInfo m = Find(c.GetType(), name, value != null);
			if (m == null) return false;
			object[] args = m.GetParameters().Length == 1 ? new object[] { value } : null;
			result = m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
			return true;
		}

		internal static void StartRoutine(MonoBehaviour mb, string name) {
			object it;
			Call(mb, name, null, out it);
			Timed r = new Timed(mb, name, 0) { routine = (IEnumerator)it };
			routines.Add(r);
			Advance(r);
		}

		static void Advance(Timed r) {
			if (!r.routine.MoveNext()) {
				routines.Remove(r);
				return;
			}
			WaitForSeconds wait = r.routine.Current as WaitForSeconds;
			r.due = Time.time + (wait != null ? wait.seconds : 0);
			r.frame = frame;
		}

		internal static void Awake(MonoBehaviour mb) {
			mb.awoken = true;
			Call(mb, "Awake", null);
		}

		internal static void AwakeTree(GameObject g) {
			if (!g.inScene || !g.activeInHierarchy) return;
			foreach (Component c in g.components.ToArray()) {
				if (c is MonoBehaviour mb && !mb.awoken && !mb.destroyed) Awake(mb);
			}
			foreach (Transform child in g.transform.children.ToArray()) AwakeTree(child.gameObject);
		}

		static void Kill(Object o) {
			if (o.destroyed) return;
			o.destroyed = true;
			GameObject g = o as GameObject;
			if (g is null) {
				if (o is Component c && !(c is Transform)) c.gameObject.components.Remove(c);
				return;
			}
			foreach (Component c in g.components) c.destroyed = true;
			foreach (Transform child in g.transform.children.ToArray()) Kill(child.gameObject);
			if (g.transform.parentT is not null) g.transform.parentT.children.Remove(g.transform);
			objects.Remove(g);
		}

		// Copies the whole hierarchy; public fields that point into it point to the matching copies.
		internal static Object Clone(Object original) {
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject root = CloneTree(source, null, map);
			root.name = source.name + "(Clone)";
			foreach (KeyValuePair<object, object> pair in map) {
				if (!(pair.Key is Component) || pair.Key is Transform) continue;
				for (Type t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType) {
					// Only public fields are copied, and a List field is shared with the original,
					// while Unity's Instantiate also copies private serialized fields and gives
					// each copy its own serialized lists.
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)) {
						f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
					}
				}
			}
			AwakeTree(root);
			return (Object)map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<object, object> map) {
			GameObject g = new GameObject(source.name);
			map[source] = g;
			map[source.transform] = g.transform;
			g.tag = source.tag;
			g.layer = source.layer;
			g.active = source.active;
			g.transform.localPosition = source.transform.localPosition;
			g.transform.rotation = source.transform.rotation;
			g.transform.localScale = source.transform.localScale;
			if (parent is not null) {
				g.transform.parentT = parent;
				parent.children.Add(g.transform);
			}
			foreach (Component c in source.components) {
				if (c is Transform) continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.gameObject = g;
				g.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in source.transform.children) CloneTree(child.gameObject, g.transform, map);
			return g;
		}

		static object Remap(object value, Dictionary<object, object> map) {
			object mapped;
			if (value != null && map.TryGetValue(value, out mapped)) return mapped;
			Array array = value as Array;
			if (array == null) return value;
			Array copy = (Array)array.Clone();
			if (array.Rank == 1 && !array.GetType().GetElementType().IsValueType) {
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
			}
			return copy;
		}
	}
}
