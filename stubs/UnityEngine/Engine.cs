// Stand-in for the Unity engine, and not Unity API: the engine's own part that runs the scripts,
// the scene, the frame loop, trigger contacts, coroutines and level loading. The host registers the levels.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Engine {
	public static readonly List<GameObject> scene = new List<GameObject>();
	public static readonly Dictionary<int, Action> levels = new Dictionary<int, Action>();
	public static System.Random random = new System.Random();
	internal static int pendingLevel = -1;
	static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
	static readonly List<(IEnumerator routine, float until)> coroutines = new List<(IEnumerator, float)>();

	public static void LoadLevel(int index) {
		scene.Clear();
		started.Clear();
		coroutines.Clear();
		pendingLevel = -1;
		levels[index]();
	}

	// One frame, with the axes held and the keys pressed in it.
	public static void Step(float deltaTime, IDictionary<string, float> axes, params KeyCode[] keysDown) {
		Input.axes = axes;
		Input.keysDown = keysDown;
		Time.deltaTime = deltaTime;
		Time.time += deltaTime;
		foreach (var behaviour in Behaviours())
			if (started.Add(behaviour)) Send(behaviour, "Start");

		var boxes = scene.Where(g => g.activeSelf && g.GetComponent<BoxCollider2D>() != null).ToList();
		// Any overlapping boxes get OnTriggerStay2D here; Unity also needs a trigger and a
		// Rigidbody2D.
		var contacts = (from a in boxes from b in boxes
			where a != b && Math.Abs(a.transform.position.x - b.transform.position.x) < 1
				&& Math.Abs(a.transform.position.y - b.transform.position.y) < 1
			select (a, other: b.GetComponent<BoxCollider2D>())).ToList();
		foreach (var (a, other) in contacts)
			foreach (var behaviour in a.components.OfType<MonoBehaviour>().ToList())
				Send(behaviour, "OnTriggerStay2D", other);

		foreach (var behaviour in Behaviours().Where(started.Contains))
			Send(behaviour, "Update");
		foreach (var coroutine in coroutines.ToList())
			if (Time.time >= coroutine.until) {
				coroutines.Remove(coroutine);
				Resume(coroutine.routine);
			}

		// Children outlive a destroyed parent here, detached; Unity destroys them too.
		foreach (var g in scene.Where(g => g.destroyed)) g.transform.SetParent(null);
		scene.RemoveAll(g => g.destroyed);
		if (pendingLevel >= 0) LoadLevel(pendingLevel);
	}

	// Runs a coroutine to its next yield; a WaitForSeconds holds it until Time.time has come that far.
	internal static void Resume(IEnumerator routine) {
		if (routine.MoveNext())
			coroutines.Add((routine, Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0)));
	}

	static List<MonoBehaviour> Behaviours() =>
		scene.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

	static void Send(MonoBehaviour target, string message, params object[] args) =>
		target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
			?.Invoke(target, args);
}
