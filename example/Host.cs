// The host's part, which Unity does for the scripts: the two levels built in code (no scene files, blank
// placeholder sprites), typed input fed to the stand-in engine frame by frame, and what the scene shows.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host {
	/// <summary>
	/// Seconds each typed frame advances Time.time; tests derive expected distances from it, e.g.
	/// speed 5 moves 0.5 a frame.
	/// </summary>
	public const float FrameTime = 0.1f;

	/// <summary>
	/// Must run before Engine.LoadLevel, which calls the level stored under its index: 0 is the
	/// title menu, 1 the round.
	/// </summary>
	public static void Register() {
		Engine.levels[0] = Title;
		Engine.levels[1] = Round;
	}

	static void Title() {
		var menu = new GameObject("Menu");
		menu.AddComponent<Menu>().start_Button = KeyCode.Space;
		menu.AddComponent<AudioSource>();
	}

	static void Round() {
		// One array of three inactive prefabs, shared by the spawner and by every base.
		var items = new[] { "Candle", "Skull", "Chalice" }.Select(ItemPrefab).ToArray();
		var master = new GameObject("GameMaster");
		master.AddComponent<GameState>();
		var spawner = master.AddComponent<SpawnRitualItem>();
		spawner.itemList = items;
		spawner.tableSpawnOrigin = new Vector2(0, -2);
		spawner.tableSeparation = 1;
		master.AddComponent<OnStart>().spawnZones = new GameObject("SpawnZones");
		foreach (var name in new[] { "GreenScore", "RedScore", "BlueScore", "Time" })
			new GameObject(name).AddComponent<Text>();
		foreach (var name in new[] { "GreenWins", "RedWins", "BlueWins" })
			new GameObject(name);

		// Builds three rows: y = -2 + (i - 1) * 2.5 gives -2, 0.5 and 3, each with a base at x 5
		// and its player at x -4.25.
		for (int i = 1; i <= 3; i++) {
			float y = -2 + (i - 1) * 2.5f;
			var ritualBase = new GameObject("RitualBase_" + i) { tag = "Base" };
			ritualBase.transform.position = new Vector3(5, y, 0);
			ritualBase.AddComponent<BoxCollider2D>();
			ritualBase.AddComponent<AudioSource>();
			var rules = ritualBase.AddComponent<RitualBase>();
			rules.animator = ritualBase.AddComponent<Animator>();
			rules.PlayerBase = i;
			rules.ritual_itemList = items;
			rules.indSprites = new[] { "X1", "X2", "X3", "X4" }.Select(Blank).ToArray();
			var indicator = new GameObject("Indicator_" + i);
			indicator.AddComponent<SpriteRenderer>();
			indicator.transform.position = new Vector3(5, y + 1, 0);
			// SetParent keeps the world position (5, y + 1), and as the base's first child this is
			// what the tests read through GetChild(0).
			indicator.transform.SetParent(ritualBase.transform);

			var player = new GameObject("Player_" + i);
			player.transform.position = new Vector3(-4.25f, y, 0);
			var movement = player.AddComponent<Movement>();
			movement.speed = 5;
			// These names are the ones that Play's words such as H1=1 set.
			movement.Horizontal_Axis = "H" + i;
			movement.Vertical_Axis = "V" + i;
			player.AddComponent<ItemHandling>();
			player.AddComponent<Animator>();
			player.AddComponent<BoxCollider2D>();
		}
		new GameObject("Stage");
	}

	// Kept out of play: only its clones are in the scene.
	static GameObject ItemPrefab(string name) {
		var prefab = new GameObject(name) { tag = "PickUp" };
		prefab.AddComponent<Item>().name = name;
		prefab.AddComponent<SpriteRenderer>().sprite = Blank(name);
		prefab.AddComponent<BoxCollider2D>();
		// Inactive, so the engine's updates, contacts and GameObject.Find all pass it over;
		// Instantiate's clones start active.
		prefab.SetActive(false);
		return prefab;
	}

	/// <summary>
	/// Carries only a name, which Show prints.
	/// </summary>
	static Sprite Blank(string name) => new Sprite { name = name };

	// One typed line: a number of frames, then axes held (H1=-1) and keys pressed on the first frame (Return).
	public static void Play(string line) {
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// An empty line, or one not starting with a whole number, plays nothing.
		if (words.Length == 0 || !int.TryParse(words[0], out int frames)) return;
		var axes = new Dictionary<string, float>();
		var keys = new List<KeyCode>();
		foreach (var word in words.Skip(1)) {
			var axis = word.Split('=');
			// A malformed number such as H1=x makes float.Parse throw; other words go to
			// Enum.TryParse and are dropped if it fails.
			if (axis.Length == 2) axes[axis[0]] = float.Parse(axis[1]);
			else if (Enum.TryParse(word, out KeyCode key)) keys.Add(key);
		}
		// Axes are held on every frame and keys only on the first, so "3 Return" presses Return
		// once, then waits two frames.
		for (int frame = 0; frame < frames; frame++)
			Engine.Step(FrameTime, axes, frame == 0 ? keys.ToArray() : new KeyCode[0]);
	}

	public static void Show() {
		Console.WriteLine($"time {Time.time:0.0}");
		foreach (var g in Engine.scene.Where(g => g.activeSelf)) {
			string text = g.GetComponent<Text>()?.text, sprite = g.GetComponent<SpriteRenderer>()?.sprite?.name;
			// Tabs are escaped so scoreboard text such as 0\t\tX1 prints on one line.
			Console.WriteLine($"  {g.name} [{g.tag}] {g.transform.position}"
				+ (text == null ? "" : $" text \"{text.Replace("\t", "\\t")}\"") + (sprite == null ? "" : " sprite " + sprite));
		}
	}
}
