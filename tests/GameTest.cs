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
		foreach (KeyValuePair<FieldInfo, object> f in start) {
			f.Key.SetValue(null, f.Value is Array a ? a.Clone() : f.Value);
		}
	}

	protected static T Make<T>(string name = "obj", GameObject parent = null) where T : Component, new() {
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		return g.AddComponent<T>();
	}

	protected static void Tap() {
		Input.mouseButton[0] = true;
		Engine.Step();
		Input.mouseButton[0] = false;
	}
}
