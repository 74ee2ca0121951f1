/*
 * Plays race 1 end to end. Race clicks START, RACE and race 1 on level select and records the
 * countdown sprite's offsets for 4.3 s. It then steers Sala gate by gate, holding the mouse at a
 * point four units ahead of her, and samples the racers until the race scene is left. Results stay
 * in static fields that each test reads right after Race returns. ToRacePage clicks away the info
 * boxes that follow a race.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Races, from level select's RACE page (START 614,565; RACE 690,440; race 1 168,512; the golden worm's YES
// 364,266; an info box closes on a click at 512,384) through the host's "race" scene and back.
public class RaceTests
{
	// A save with six stages unlocked and (line, value) pairs set (races at 318..321, raceScore0 at 322..327).
	static string Save(params int[] set) { return SaveFile.With(new[] { 346, 6 }.Concat(set).ToArray()); }

	/// <summary>
	/// Offsets of countDownControl objects, each kept once, in the order they changed.
	/// </summary>
	static readonly System.Collections.Generic.List<float> countDown = new System.Collections.Generic.List<float>();
	/// <summary>
	/// finishes holds every racer's racePos in ascending order and racers their racerID by id, both
	/// from the last sample; ranked stays true only if every sample had exactly seven distinct
	/// ranks, each in 0..7.
	/// </summary>
	static float[] finishes;
	static string[] racers;
	static bool ranked;

	// Starts race 1 from the RACE page (with the golden worm's YES if given), then steers Sala round the course:
	// from the boost window on, the mouse is held toward the next gate (inset toward the one after), or the one after
	// once within look; then runs to the end of the race.
	static Game Race(float look, float inset, params float[] more)
	{
		Game game = new Game();
		foreach (var c in new[] { (2f, 614f, 565f), (4.5f, 690f, 440f), (7f, 168f, 512f) }) game.Click(c.Item1, c.Item2, c.Item3);
		for (int i = 0; i + 2 < more.Length; i += 3) game.Click(more[i], more[i + 1], more[i + 2]);
		game.Start("level select");
		while (Application.loadedLevelName != "race") game.Run(0.05f);
		countDown.Clear();
		// For 4.3 s of 1/60 s frames an offset is appended only when it differs from the last one
		// kept, so each countdown frame appears once.
		for (float end = game.clock + 4.3f; game.clock < end; game.Run(1 / 60f))
			foreach (GameObject o in Runtime.objects.Where(o => o.GetComponent<countDownControl>()))
				if (countDown.Count == 0 || o.renderer.material.mainTextureOffset.x != countDown.Last()) countDown.Add(o.renderer.material.mainTextureOffset.x);
		// Steering runs only when look > 0 and ends when the scene changes or after the third lap.
		for (raceControl race = GameObject.FindWithTag("GameController").GetComponent<raceControl>(); look > 0 && Application.loadedLevelName == "race"; game.Run(0.1f))
		{
			Transform sala = GameObject.FindWithTag("Player").transform;
			// Gates 0..n-1 are type 2 triggers by id and the finish (type 3) is gate n, so
			// progress mod n+1 is the next gate: with n = 5, progress 14 aims at gate 2.
			int n = race.racePointTotal, k = race.playerProgress % (n + 1);
			// Progress beyond 3(n+1), past 18 for n = 5, means three laps are done.
			if (race.playerProgress > 3 * (n + 1)) break;
			Transform gate = Gate(k, n), after = Gate((k + 1) % (n + 1), n);
			// Aims along the gate's right axis toward the following gate, shifted at most inset
			// units; inset 0 aims at the gate's centre.
			Vector3 target = gate.position + gate.right * Mathf.Clamp(Vector3.Dot(after.position - gate.position, gate.right), -inset, inset);
			if (Vector3.Distance(target, sala.position) < look) target = after.position;
			Vector3 d = target - sala.position;
			// y is dropped so the aim stays level.
			d.y = 0;
			Vector3 s = Camera.main.WorldToScreenPoint(sala.position + d.normalized * 4);
			// Held 0.2 s and clamped 5 px inside a 1024×768 screen, so the point never leaves it.
			game.Click(game.clock, Mathf.Clamp(s.x, 5, 1019), Mathf.Clamp(s.y, 5, 763), 0.2f);
		}
		// Samples every 0.5 s until the race scene is left; ranked starts true and is and-ed each
		// time.
		for (ranked = true; Application.loadedLevelName == "race"; game.Run(0.5f))
		{
			racerControl[] all = GameObject.FindGameObjectsWithTag("racer").Select(r => r.GetComponent<racerControl>()).OrderBy(r => r.id).ToArray();
			finishes = all.Select(r => r.racePos).OrderBy(p => p).ToArray();
			racers = all.Select(r => r.racerID).ToArray();
			ranked &= all.Select(r => r.rank).Distinct().Count() == 7 && all.All(r => r.rank >= 0 && r.rank < 8);
		}
		return game;
	}

	static Transform Gate(int k, int n)
	{
		// Gate n is the finish trigger; First throws if no trigger matches.
		return GameObject.FindGameObjectsWithTag("trigger").First(g => k == n ? g.GetComponent<triggerControl>().type == 3
			: g.GetComponent<triggerControl>().type == 2 && g.GetComponent<triggerControl>().id == k).transform;
	}

	// Back in level select: closes the info boxes, then the race page shows.
	static void ToRacePage(Game game)
	{
		// Three rounds of 3 s and a centre click close the info boxes; a last 3 s lets the race
		// page show.
		for (int i = 0; i < 3; i++) { game.Run(3); game.Click(game.clock, 512, 384); }
		game.Run(3);
	}

	[Fact]
	public void FinishingStageFiveOpensRaceOne()
	{
		using (new SaveFile(Save(346, 5)))
		{
			Scenes.level = 5;
			Game game = new Game();
			game.Start("level");
			game.Run(0.1f);
			SaveFile.Main.gotoScene = 0; // entered as level select enters it (mainControl keeps the jellyfish snapshot)
			SaveFile.Main.fade(false);
			game.Run(4);
			// Sala is moved straight onto the exit bubble instead of swimming there.
			GameObject.FindWithTag("Player").transform.position = GameObject.FindWithTag("exitBubble").transform.position;
			game.Run(6);
			game.Click(game.clock, 512, 384);
			game.Run(3);
			Assert.Equal(new[] { "1", "0", "0", "0" }, SaveFile.Lines.Skip(318).Take(4).ToArray());
			Assert.Equal(new[] { "level", "level", "level select" }, game.scenes);
			game = new Game();
			game.Click(2, 614, 565);
			game.Click(4.5f, 690, 440);
			game.Start("level select");
			game.Run(7);
			Assert.Contains("SELECT RACE", game.texts);
			menuBlobControl[] races = GameObject.FindGameObjectsWithTag("menuBlob").Select(b => b.GetComponent<menuBlobControl>())
				.Where(b => b.name.StartsWith("menuRace")).OrderBy(b => b.ID).ToArray();
			// Only the first race blob, in ID order, has a stateCurrent other than 9.
			Assert.Equal(new[] { false, true, true, true }, races.Select(b => b.stateCurrent == 9).ToArray());
		}
	}

	[Fact]
	public void ARaceIsCountedDownRacedOverThreeLapsAndPlaced()
	{
		string save = Save(318, 1);
		using (new SaveFile(save))
		{
			// look 4 and inset 0 aim at gate centres, a line that ends in third place here.
			Game game = Race(4, 0);
			game.Run(3);
			Assert.Equal(new[] { 0.75f, 0.5f, 0.25f }, countDown);
			Assert.Equal(new[] { 99300f, 99400f, 99500f, 99600f, 99700f, 99900f, 100000f }, finishes);
			Assert.True(ranked);
			string[] texts = game.texts.SkipWhile(t => t != "GO!").ToArray();
			Assert.Equal(new[] { "GO!", "00:00.00", "LAP 2", "FINAL LAP", "FINISH!" }, texts.Take(5));
			Assert.Contains(texts[5], racers);
			Assert.Equal(new[] { "WINS!!", "YOU FINISHED 3RD!", "NICE TRY!" }, texts.Skip(6));
			Assert.Equal(new[] { "level select", "race", "level select" }, game.scenes);
			// Rejoined with newline endings, the save must equal what was loaded: third place
			// writes nothing.
			Assert.Equal(save, string.Join("\n", SaveFile.Lines) + "\n");
		}
	}

	[Fact]
	public void WinningSavesTheTimeTheCrownAndTwoJellyfish()
	{
		using (new SaveFile(Save(318, 1)))
		{
			// look 5 and inset 2 cut the corners tighter, which wins.
			Game game = Race(5, 2);
			ToRacePage(game);
			string[] save = SaveFile.Lines;
			Assert.Equal("2", save[318]);
			Assert.Equal("2", save[353]);
			Assert.Equal("1", save[366 + 15]);
			string time = save[322] + save[323] + ":" + save[324] + save[325] + "." + save[326] + save[327];
			Assert.InRange(string.Compare(time, "00:20.00"), 1, 1);
			string[] texts = game.texts.SkipWhile(t => t != "FINISH!").ToArray();
			foreach (string t in new[] { "SALA", "WINS!!", "CONGRATULATIONS!", "YOU FINISHED 1ST!", "2 JELLYFISH!", "SELECT RACE", time }) Assert.Contains(t, texts);
			GameObject crown = GameObject.Find("menuRace(Clone)").transform.Find("crown").gameObject;
			Assert.True(crown.renderer.enabled);
		}
	}

	[Fact]
	public void BeatingTheGoldenWormMastersTheCourse()
	{
		using (new SaveFile(Save(318, 2, 325, 9)))
		{
			Game game = Race(5, 2, 10, 364, 266);
			// racers is ordered by id, so the worm is the racer with the lowest id.
			Assert.Equal("GOLDEN WORM", racers[0]);
			ToRacePage(game);
			string[] save = SaveFile.Lines;
			Assert.Equal("3", save[318]);
			Assert.Equal("3", save[353]);
			Assert.Equal("9", save[325]);
			foreach (string t in new[] { "CHALLENGE THE GOLDEN WORM?", "SALA", "YOU BEAT THE", "GOLDEN WORM!", "THIS COURSE!", "3 JELLYFISH!" }) Assert.Contains(t, game.texts);
		}
	}
}
