// Stand-in for the Unity engine, not the engine: input, time and level loading as src/Scripts calls them.
using System.Collections.Generic;

namespace UnityEngine;

public enum KeyCode { None, Return, Escape, Space }

public static class Input {
	internal static IDictionary<string, float> axes = new Dictionary<string, float>();
	internal static ICollection<KeyCode> keysDown = new KeyCode[0];
	/// <summary>
	/// Undefined axes give 0; Unity throws instead.
	/// </summary>
	public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;
	public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
}

public static class Time {
	public static float time { get; internal set; }
	public static float deltaTime { get; internal set; }
}

public static class Application {
	public static void LoadLevel(int index) => Engine.pendingLevel = index;
}
