// Stand-in for the Unity engine's services (UnityEngine): time, input, saved preferences, the
// application, the log and resources. What a device or the player would give, the host sets.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine {
	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1f;
	}

	public enum TouchPhase { Moved, Stationary }

	public struct Touch {
		public TouchPhase phase;
		public Vector2 deltaPosition;
	}

	public static class Input {
		/// <summary>Set by the host: the mouse buttons held and the fingers on the screen.</summary>
		public static bool[] mouseButton = new bool[3];
		public static List<Touch> touches = new List<Touch>();
		public static bool GetMouseButton(int button) { return mouseButton[button]; }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
	}

	// Kept in memory; a missing key reads as 0, 0f or "". Once the host names a file (Open), they
	// are read from it and written back to it on each change, as a device keeps them.
	public static class PlayerPrefs {
		static Dictionary<string, object> prefs = new Dictionary<string, object>();
		static string file;
		static T Get<T>(string key, T missing) { object v; return prefs.TryGetValue(key, out v) && v is T t ? t : missing; }
		public static int GetInt(string key) { return Get(key, 0); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static string GetString(string key) { return Get(key, ""); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static void DeleteKey(string key) { prefs.Remove(key); Save(); }
		public static void DeleteAll() { prefs.Clear(); Save(); }
		static void Set(string key, object value) { prefs[key] = value; Save(); }

		/// <summary>Set by the host: the file that keeps the preferences between starts.</summary>
		public static void Open(string path) {
			file = path;
			prefs.Clear();
			if (!File.Exists(path)) return;
			foreach (KeyValuePair<string, string[]> p in JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(path))) {
				string v = p.Value[1];
				prefs[p.Key] = p.Value[0] == "int" ? int.Parse(v) : p.Value[0] == "float" ? float.Parse(v, CultureInfo.InvariantCulture) : (object)v;
			}
		}

		static void Save() {
			if (file == null) return;
			Dictionary<string, string[]> saved = new Dictionary<string, string[]>();
			foreach (KeyValuePair<string, object> p in prefs) {
				saved[p.Key] = new[] { p.Value is int ? "int" : p.Value is float ? "float" : "string", Convert.ToString(p.Value, CultureInfo.InvariantCulture) };
			}
			File.WriteAllText(file, JsonSerializer.Serialize(saved));
		}
	}

	public enum SystemLanguage { English, Japanese }

	public static class Application {
		public static int targetFrameRate;
		/// <summary>Set by the host.</summary>
		public static SystemLanguage systemLanguage;
		public static string loadedLevelName { get; internal set; } = "";
		// Takes effect at the end of the frame (Engine.Step).
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
	}

	public static class Debug {
		public static void Log(object message) { Console.Error.WriteLine(message); }
	}

	public static class Resources {
		/// <summary>Set by the host: what each path loads.</summary>
		public static Dictionary<string, Object> assets = new Dictionary<string, Object>();
		public static Object Load(string path) { Object o; return assets.TryGetValue(path, out o) ? o : null; }
	}
}
