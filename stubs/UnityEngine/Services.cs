// Stand-in for the Unity engine's services (UnityEngine): time, input, saved preferences, the
// application, the log and resources. What a device or the player would give, the host sets.
using System;
using System.Collections.Generic;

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

	// Kept in memory; a missing key reads as 0, 0f or "".
	public static class PlayerPrefs {
		static Dictionary<string, object> prefs = new Dictionary<string, object>();
		static T Get<T>(string key, T missing) { object v; return prefs.TryGetValue(key, out v) && v is T t ? t : missing; }
		public static int GetInt(string key) { return Get(key, 0); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static string GetString(string key) { return Get(key, ""); }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static void DeleteKey(string key) { prefs.Remove(key); }
		public static void DeleteAll() { prefs.Clear(); }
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
