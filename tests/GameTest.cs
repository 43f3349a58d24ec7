using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in is one global scene, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest {
	static readonly Dictionary<FieldInfo, object> start = new Dictionary<FieldInfo, object>();

	static GameTest() {
		foreach (FieldInfo f in typeof(GlobalParam).GetFields(BindingFlags.Static | BindingFlags.Public)) {
			start[f] = f.GetValue(null);
		}
	}

	// Each test starts from an empty scene, an empty save and the game's first values.
	protected GameTest() {
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		UnityEngine.Random.InitState(1);
		GetState.haveItemDataList.Clear();
		GetState.HaveSkillDataList.Clear();
		Social.scores.Clear();
		foreach (KeyValuePair<FieldInfo, object> f in start) {
			f.Key.SetValue(null, f.Value is Array a ? a.Clone() : f.Value);
		}
	}

	protected static T Make<T>(string name = "obj", GameObject parent = null) where T : Component, new() {
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		return g.AddComponent<T>();
	}

	// The hub of a later launch, its tutorial seen, or the first launch's.
	protected static MainControoler Hub(bool first = false) {
		if (!first) {
			if (!PlayerPrefs.HasKey("UnitItem0_0")) GetState.GameDataInstance();
			PlayerPrefs.SetInt("FarstData", 1);
			if (!PlayerPrefs.HasKey("TrainingTyutorealFlg0")) PlayerPrefs.SetInt("TrainingTyutorealFlg0", 1);
		}
		Engine.sceneLoader = Scenes.Load;
		MainControoler main = Scenes.Home();
		Engine.Step();
		return main;
	}

	// Waits until the tutorial takes taps, then pages to its end.
	protected static void Pages(TyutorealWindow window) {
		Engine.Run(1.1f);
		for (int i = 0; i < 10 && window.gameObject.activeSelf; i++) window.TyutorealButton();
	}

	protected static void Tap() {
		Input.mouseButton[0] = true;
		Engine.Step();
		Input.mouseButton[0] = false;
	}
}
