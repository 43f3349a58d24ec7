// The start: plays the engine's part. It builds the scenes (Scenes.cs), keeps the save in
// playerprefs.json, starts at Home, and reads commands: "tap" taps the screen, "drag <dx> <dy>"
// moves a finger by that much for one frame and lifts it, "<object> <method> [number]" presses a
// button (NGUI calls the method on the button's target), "wait <seconds>" lets that much time pass
// and an empty line a second. After each it prints the scene when it changed and the labels whose
// text changed.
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
		GameObject pressed = GameObject.Find(words[0]);
		if (pressed == null) {
			Console.WriteLine("no object " + words[0]);
			return;
		}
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

	static void Print() {
		if (Application.loadedLevelName != scene) {
			scene = Application.loadedLevelName;
			shown.Clear();
			Console.WriteLine("== " + scene);
		}
		foreach (UILabel label in UnityEngine.Object.FindObjectsOfType<UILabel>()) {
			string path = label.name;
			for (Transform t = label.transform.parent; t != null; t = t.parent) path = t.name + "/" + path;
			string old;
			if (!shown.TryGetValue(path, out old) || old != label.text) {
				shown[path] = label.text;
				if (label.text != "") Console.WriteLine(path + ": " + label.text.Replace("\n", " / "));
			}
		}
		Console.WriteLine("--");
	}
}
