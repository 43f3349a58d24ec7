// The start: plays the engine's part for the home hub. It builds the scenes (Scenes.cs), starts at
// Home, and reads commands: "tap" taps the screen, "<object> <method> [number]" presses a button
// (NGUI calls the method on the button's target), an empty line only lets time pass. After each it
// runs frames for a second and prints the labels whose text changed.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Program {

	static Dictionary<string, string> shown = new Dictionary<string, string>();

	public static void Main(string[] args) {
		Application.systemLanguage = args.Length > 0 && args[0] == "ja" ? SystemLanguage.Japanese : SystemLanguage.English;
		Engine.sceneLoader = Scenes.Load;
		Application.LoadLevel("Home");
		Engine.Run(1);
		Print();
		string line;
		while ((line = Console.ReadLine()) != null) {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 1 && words[0] == "tap") {
				Input.mouseButton[0] = true;
				Engine.Step();
				Input.mouseButton[0] = false;
			} else if (words.Length >= 2) {
				GameObject target = GameObject.Find(words[0]);
				if (target == null) Console.WriteLine("no object " + words[0]);
				else if (words.Length == 2) target.SendMessage(words[1]);
				else target.SendMessage(words[1], int.Parse(words[2]));
			}
			Engine.Run(1);
			Print();
		}
	}

	static void Print() {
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
