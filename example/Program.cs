// The start: plays the engine's part. It builds the scenes (Scenes.cs), keeps the save in
// playerprefs.json, starts at Home, and reads commands: "tap" taps the screen, "drag <dx> <dy>"
// moves a finger by that much for one frame and lifts it, "scroll <object> <dy>" moves a list's grid
// up as NGUI's drag panel would, "<object> <method> [number]" presses a button (NGUI calls the
// method on the button's target), "wait <seconds>" lets that much time pass and an empty line a
// second. After each it prints the scene when it changed and the labels whose text changed, by
// their paths; a name that other children of the same parent share gets its number among them
// ("ItemPlate(Clone)#2"), and an object may be named by the end of such a path.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Program {

	static Dictionary<string, string> shown = new Dictionary<string, string>();
	static string scene = "";

	public static void Main(string[] args) {
		Application.systemLanguage = args.Length > 0 && args[0] == "ja" ? SystemLanguage.Japanese : SystemLanguage.English;
		PlayerPrefs.Open("playerprefs.json");
		Engine.sceneLoader = Scenes.Load;
		Application.LoadLevel("Home");
		Engine.Run(1);
		Print();
		string line;
		while ((line = Console.ReadLine()) != null) {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			float span = 1;
			if (words.Length == 1 && words[0] == "tap") {
				Input.mouseButton[0] = true;
				Engine.Step();
				Input.mouseButton[0] = false;
			} else if (words.Length == 3 && words[0] == "drag") {
				Input.touches.Add(new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(float.Parse(words[1]), float.Parse(words[2])) });
				Engine.Step();
				Input.touches.Clear();
			} else if (words.Length == 2 && words[0] == "wait") {
				span = float.Parse(words[1]);
			} else if (words.Length == 3 && words[0] == "scroll") {
				GameObject grid = Named(words[1]);
				if (grid != null) grid.transform.Translate(0, float.Parse(words[2]), 0);
			} else if (words.Length >= 2) {
				Press(words);
			}
			Engine.Run(span);
			Print();
		}
	}

	// As NGUI: a disabled UIButton on the pressed object takes no press; the method is called on the
	// pressed object or, as a button's target, on the nearest parent that has it.
	static void Press(string[] words) {
		GameObject pressed = Named(words[0]);
		if (pressed == null) return;
		UIButton button = pressed.GetComponent<UIButton>();
		if (button != null && !button.enabled) return;
		Transform target = pressed.transform;
		while (target.parent != null && !Array.Exists(target.gameObject.GetComponents<MonoBehaviour>(), c => c.GetType().GetMethod(words[1], Flags) != null)) {
			target = target.parent;
		}
		if (words.Length == 2) target.SendMessage(words[1]);
		else target.SendMessage(words[1], int.Parse(words[2]));
	}

	const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

	// A bare name as GameObject.Find; a numbered name or a path by the end of an object's path.
	static GameObject Named(string name) {
		bool numbered = name.Contains('/') || name.Contains('#');
		GameObject found = numbered ? null : GameObject.Find(name);
		if (numbered) {
			foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>()) {
				string path = Path(t);
				if (path == name || path.EndsWith("/" + name)) {
					found = t.gameObject;
					break;
				}
			}
		}
		if (found == null) Console.WriteLine("no object " + name);
		return found;
	}

	static string Path(Transform t) {
		string path = null;
		for (; t != null; t = t.parent) {
			string name = t.name;
			if (t.parent != null) {
				int same = 0, number = 0;
				for (int i = 0; i < t.parent.childCount; i++) {
					if (t.parent.GetChild(i).name != name) continue;
					same++;
					if (t.parent.GetChild(i) == t) number = same;
				}
				if (same > 1) name += "#" + number;
			}
			path = path == null ? name : name + "/" + path;
		}
		return path;
	}

	static void Print() {
		if (Application.loadedLevelName != scene) {
			scene = Application.loadedLevelName;
			shown.Clear();
			Console.WriteLine("== " + scene);
		}
		foreach (UILabel label in UnityEngine.Object.FindObjectsOfType<UILabel>()) {
			string path = Path(label.transform);
			string old;
			if (!shown.TryGetValue(path, out old) || old != label.text) {
				shown[path] = label.text;
				if (label.text != "") Console.WriteLine(path + ": " + label.text.Replace("\n", " / "));
			}
		}
		Console.WriteLine("--");
	}
}
