using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Each test loads the example's levels and plays typed lines through the stand-in engine, as the game runs.
public class GameTests {
	readonly StringWriter console = new StringWriter();

	public GameTests() {
		Console.SetOut(console);
		// With this seed, player 1's deliveries from table slot 0 go: wrong, right four times, wrong.
		Engine.random = new System.Random(87);
		Host.Register();
		Engine.LoadLevel(1);
		// One frame runs every Start, since the engine starts behaviours on the first Step after
		// they appear.
		Host.Play("1");
	}

	static void Play(params string[] lines) => Array.ForEach(lines, Host.Play);
	static GameObject[] Tagged(string tag) => Engine.scene.Where(g => g.activeSelf && g.tag == tag).ToArray();
	static RitualBase Base(int number) => GameObject.Find("RitualBase_" + number).GetComponent<RitualBase>();
	static string Shown(string name) => GameObject.Find(name).GetComponent<Text>().text;
	static GameObject RequestAt(RitualBase at) => Tagged("ItemRequest").Single(g => g.transform.position.Equals(at.transform.position));

	[Fact]
	public void DataItemSpawnsAPickUpThatAPlayerTakes() {
		var item = new Data.Item { name = "Bell", sprite = new Sprite() };
		item.spawnItem(new Vector2(-3.5f, -2));
		var bell = GameObject.Find("Bell");
		Assert.Equal(new Vector3(-3.5f, -2, 0), bell.transform.position);
		Assert.Same(item.sprite, bell.GetComponent<SpriteRenderer>().sprite);
		Assert.Equal("PickUp", bell.tag);
		// Player 1 at (-4.25, -2) is 0.75 from the bell in x and level with it, inside the
		// engine's 1x1 contact test.
		Play("1");
		Assert.Equal("HeldItem", bell.tag);
	}

	[Theory]
	[InlineData("Space")]
	[InlineData("Return")]
	public void TitleMenuStartsTheRoundOnItsKeysOnly(string key) {
		Engine.LoadLevel(0);
		Play("1 Escape");
		Assert.NotNull(GameObject.Find("Menu"));
		// The console is not cleared, so this also checks that loading the round printed nothing.
		Assert.Equal("", console.ToString());
		Play("1 " + key);
		Assert.Equal("[sound] Menu\n", console.ToString());
		Assert.NotNull(GameObject.Find("GameMaster"));
	}

	[Fact]
	public void RoundSetsUpTableAndRequestsAndHidesZonesAndBanners() {
		foreach (var hidden in new[] { "SpawnZones", "GreenWins", "RedWins", "BlueWins" })
			Assert.Null(GameObject.Find(hidden));
		var spawner = GameObject.Find("GameMaster").GetComponent<SpawnRitualItem>();
		var table = Tagged("PickUp");
		Assert.Equal(6, table.Length);
		for (int i = 0; i < 6; i++) {
			// Slot i sits at (0, -2 + i): x 0 and y from -2 to 3.
			Assert.Equal(new Vector3(spawner.tableSpawnOrigin.x, spawner.tableSpawnOrigin.y + i * spawner.tableSeparation, 0), table[i].transform.position);
			Assert.Equal(i, table[i].GetComponent<Item>().index);
		}
		Assert.Equal(3, Tagged("ItemRequest").Length);
		for (int number = 1; number <= 3; number++) {
			Assert.NotNull(RequestAt(Base(number)));
			Assert.Equal(1, Base(number).multiplier);
		}
	}

	[Fact]
	public void PlayersMoveByTheirOwnAxesFaceAndAnimate() {
		var player = GameObject.Find("Player_1").transform;
		var animator = player.GetComponent<Animator>();
		var other = GameObject.Find("Player_2").GetComponent<Animator>();
		float step = player.GetComponent<Movement>().speed * Host.FrameTime;
		var start = player.position;
		Play("2 H1=1 V1=1");
		// Step is 5 * 0.1 = 0.5; a full diagonal moves 0.5 / √2 per axis each frame, not 0.5.
		Assert.Equal(start.x + 2 * step / MathF.Sqrt(2), player.position.x, 4);
		Assert.Equal(start.y + 2 * step / MathF.Sqrt(2), player.position.y, 4);
		Assert.Equal(new Vector3(-2.5f, 2.5f, 1), player.localScale);
		Assert.Equal(new object[] { 0, true, 1, false }, new[] { animator.parameters["PlayerNumber"],
			animator.parameters["Walking"], other.parameters["PlayerNumber"], other.parameters["Walking"] });
		Assert.Equal(0, animator.layerWeights[1]);

		start = player.position;
		Play("1 H1=-0.5 V1=0.5");
		Assert.Equal(start + new Vector3(-step / 2, step / 2, 0), player.position);
		Assert.Equal(new Vector3(2.5f, 2.5f, 1), player.localScale);
	}

	[Fact]
	public void EmptyHandedPlayerTakesOneItemToTheSideItWalksTo() {
		var player = GameObject.Find("Player_1").transform;
		var table = Tagged("PickUp");
		// Eight frames take x from -4.25 to -0.25, level with slot 0 at y -2; slot 1 at y -1 is a
		// full unit away.
		Play("8 H1=1");
		Assert.Equal("HeldItem", table[0].tag);
		Assert.Same(table[0].transform, player.GetChild(0));
		Assert.Equal(player.position.x + 0.5f, table[0].transform.position.x, 4);
		Assert.Equal(1, player.GetComponent<Animator>().layerWeights[1]);
		Play("2 V1=1");
		Assert.Equal("PickUp", table[1].tag);
		Assert.Equal(player.position.y + 0.2f, table[0].transform.position.y, 4);

		var fromTheRight = GameObject.Find("Player_3").transform;
		// Up to y 5.5 to pass above the table, across to x 5.75, down to y 3 and back left to x
		// -0.25, reaching slot 5 at (0, 3) from the right.
		Play("5 V3=1", "20 H3=1", "5 V3=-1", "12 H3=-1");
		Assert.Same(table[5].transform, fromTheRight.GetChild(0));
		Assert.Equal(fromTheRight.position.x - 0.5f, table[5].transform.position.x, 4);
	}

	[Fact]
	public void DeliveryScoresByTheRequestAndRefillsTheSlot() {
		var player = GameObject.Find("Player_1").transform;
		var scores = GameObject.Find("GameMaster").GetComponent<GameState>().scores;
		var slot = Tagged("PickUp")[0].transform.position;
		// The first, wrong delivery leaves 0; right ones add 100 times the multiplier, which then
		// rises to a cap of 4; the last, wrong, takes 100 off 1000 and resets it to 1.
		int[] score = { 0, 100, 300, 600, 1000, 900 }, multiplier = { 1, 2, 3, 4, 4, 1 };
		// Takes slot 0's item; each later round trip passes base 1 at x 5 going right and the
		// refilled slot going left.
		Play("10 H1=1", "10 H1=-1");
		for (int delivery = 0; delivery < score.Length; delivery++) {
			var held = player.GetChild(0).gameObject;
			var request = RequestAt(Base(1));
			console.GetStringBuilder().Clear();
			Play("20 H1=1");
			Assert.Equal("[sound] RitualBase_1\n", console.ToString());
			Assert.Equal(new[] { score[delivery], 0, 0 }, scores);
			Assert.Equal(multiplier[delivery], Base(1).multiplier);
			// Parameter names pile up: BadSmoke from the first, wrong delivery stays once Smoke is
			// set.
			Assert.Equal(delivery == 0 ? new[] { "BadSmoke" } : new[] { "BadSmoke", "Smoke" }, Base(1).animator.parameters.Keys.Order());
			Assert.DoesNotContain(held, Engine.scene);
			Assert.Single(Tagged("PickUp"), g => g.transform.position.Equals(slot) && g.GetComponent<Item>().index == 0);
			Assert.NotSame(request, RequestAt(Base(1)));
			Play("20 H1=-1");
		}
	}

	[Fact]
	public void ScoreboardShowsScoresMultipliersAndTheClock() {
		Assert.Equal("Time: 59", Shown("Time"));
		Assert.Equal("0\t\tX1", Shown("GreenScore"));
		Play("20 H1=1", "20 H1=-1", "20 H1=1");
		// Sixty more frames make the clock show 53, and one right delivery shows 100 at X2.
		Assert.Equal(new[] { "Time: 53", "100\t\tX2", "0\t\tX1", "0\t\tX1" }, new[] { "Time", "GreenScore", "RedScore", "BlueScore" }.Select(Shown));
		Assert.Same(Base(1).indSprites[1], Base(1).transform.GetChild(0).GetComponent<SpriteRenderer>().sprite);
		Assert.Same(Base(2).indSprites[0], Base(2).transform.GetChild(0).GetComponent<SpriteRenderer>().sprite);
	}

	[Fact]
	public void RoundEndsWithTheLeadersBannerThenTheMenuOrMoreTimeOnATieForTheLead() {
		// With 596 frames played nobody has won yet; ten more pass the minute and show green, the
		// only scorer, as leader.
		Play("20 H1=1", "20 H1=-1", "20 H1=1", "535");
		Assert.Null(GameObject.Find("GreenWins"));
		Play("10");
		Assert.Equal(new[] { true, false, false }, new[] { "GreenWins", "RedWins", "BlueWins" }.Select(b => GameObject.Find(b) != null));
		Assert.Equal("Time: 0", Shown("Time"));
		Play("40");
		Assert.NotNull(GameObject.Find("GameMaster"));
		Play("10");
		Assert.NotNull(GameObject.Find("Menu"));

		Play("1 Return", "610");
		Assert.Null(GameObject.Find("GreenWins"));
		// With all three tied at 0, no banner shows after 610 more frames and the clock reads 9,
		// so extra time was given.
		Assert.Equal("Time: 9", Shown("Time"));
		Play("150");
		Assert.NotNull(GameObject.Find("GameMaster"));
	}
}
