/*
 * Drives whole stages through the Game harness. Each test sets Scenes.level, starts the "level"
 * scene, queues timed mouse holds with Click or Script and advances the clock with Run. It then
 * checks the texts shown, the scenes loaded, mainControl's fields and lines of the save file.
 * Stage replaces "level select" with an empty scene, so leaving a stage is recorded but no menu
 * runs; Reentered also passes through mainControl's fade. Seen polls a check while Sala swims, and
 * Moved measures each component against the first value it stored in the shared first dictionary,
 * which Seen clears before every run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// A stage played through the host's "level" scene and the game's own code.
public class LevelTests
{
	static Game Stage(int level)
	{
		Scenes.level = level;
		Game game = new Game();
		Runtime.scenes["level select"] = () => { };
		game.Start("level");
		return game;
	}

	// Enters the stage again as level select does, through mainControl (which keeps the jellyfish snapshot RETRY rolls back to).
	static Game Reentered(int level)
	{
		Game game = Stage(level);
		// One short step first, so the stage and its mainControl exist before gotoScene and fade
		// are used on them.
		game.Run(0.1f);
		SaveFile.Main.gotoScene = 0;
		SaveFile.Main.fade(false);
		while (game.scenes.Count < 2) game.Run(0.1f);
		return game;
	}

	[Fact]
	public void StageOneIsPlayedToItsEndAndSaved()
	{
		using (new SaveFile())
		{
			Game game = Stage(1);
			// Holds right of centre for six seconds from t=3, swimming Sala east; the centre click
			// at t=12 answers CLICK TO CONTINUE.
			game.Click(3, 1000, 330, 6);
			game.Click(12, 512, 384);
			game.Run(14);
			Assert.Equal(new[] { "STAGE 01", "GO!", "0:00", "CHECK POINT", "STAGE 01", "COMPLETE!", "SCORE:", "100%", "CLICK TO CONTINUE" },
				game.texts.Where(t => t != "NOM").ToArray());
			Assert.Equal(new[] { "level", "level select" }, game.scenes);
			string[] save = SaveFile.Lines;
			Assert.Equal(new[] { "1", "1", "1", "1", "1", "1" }, save.Take(6).ToArray());
			// Stage n's entries sit at 210+n, 246+n and 282+n (MenuTests puts stage 11's coin, 85%
			// and 17 s at 221, 257 and 293), so these are stage 1's coin, the 100% shown and a
			// time of 3 to 6 s.
			Assert.Equal("1", save[210 + 1]);
			Assert.Equal("100", save[246 + 1]);
			Assert.Equal("2", save[346]);
			Assert.InRange(int.Parse(save[282 + 1]), 3, 6);
			Assert.Equal(1, SaveFile.Main.storedLevelPage);
		}
	}

	[Fact]
	public void PauseRetryRollsTheJellyfishBack()
	{
		using (new SaveFile())
		{
			Game game = Reentered(1);
			// Times are offset from the clock after re-entry, because Reentered runs an unknown
			// number of 0.1 s steps.
			float t = game.clock;
			// Swims east for a second from t+3, opens the pause menu at 899,655 at t+4.5, then
			// picks RETRY at 537,360 at t+5.5.
			game.Click(t + 3, 1000, 330, 1);
			game.Click(t + 4.5f, 899, 655);
			game.Click(t + 5.5f, 537, 360);
			// At t+5.4, just before RETRY, between one and five of stage 1's six counters must be
			// set, so the later all-zero check proves a rollback.
			game.Run(5.4f);
			Assert.InRange(SaveFile.Main.getJellyScore(1).Sum(), 1, 5);
			game.Run(8);
			Assert.Equal(new[] { "level", "level", "level" }, game.scenes);
			Assert.Equal(new[] { "CONTINUE", "RETRY", "SOUND: ON", "QUIT" }, game.texts.SkipWhile(x => x != "CONTINUE").Take(4).ToArray());
			// new int[6] is six zeros, the jellyfish state of the snapshot taken on re-entry.
			Assert.Equal(new int[6], SaveFile.Main.getJellyScore(1));
		}
	}

	[Fact]
	public void DeathAfterTheFrogRespawnsAtTheCheckPoint()
	{
		using (new SaveFile())
		{
			Game game = Stage(1);
			game.Click(3, 1000, 330, 2.5f);
			// After 2.5 s east past the check point, three seconds held near the top edge must end
			// in TRY AGAIN! rather than a finish.
			game.Click(5.5f, 800, 60, 3);
			game.Run(12);
			string[] texts = game.texts.Where(t => t.Length > 1).ToArray();
			Assert.Equal(new[] { "STAGE 01", "GO!", "0:00", "CHECK POINT", "TRY AGAIN!" }, texts.Where(t => t != "NOM").ToArray());
			Vector3 at = GameObject.FindWithTag("Player").transform.position;
			Assert.Equal(10f, at.x, 2);
			// The respawn is checked to two decimals: x = 10 and z = -7.36 + 3.6 = -3.76.
			Assert.Equal(-7.36f + 3.6f, at.z, 2);
			GameObject arrow = GameObject.FindGameObjectsWithTag("arrow").Single(a => a.GetComponent<arrowControl>().ID == 1);
			Assert.True(arrow.transform.localScale.x > 0);
		}
	}

	[Fact]
	public void TutorialRaisesItsPromptsInOrderAndGivesAwardZero()
	{
		using (new SaveFile())
		{
			Game game = Stage(0);
			// short holds east, a little north of Sala; each fixed view of the camera must show what its box names
			for (int i = 0; i < 60; i++) game.Click(3 + i * 1.1f, 880, 420, 0.3f);
			// A view counts as shown only while the camera follows it and at least one object with
			// its tag projects inside the screen.
			Dictionary<int, string> views = new Dictionary<int, string> { { 10, "deadly" }, { 6, "jellyfish" }, { 7, "coin" } };
			HashSet<int> shown = new HashSet<int>();
			// Polls every 0.1 s up to 70 s, stopping early once there is no main camera.
			while (game.clock < 70 && Camera.main)
			{
				int view = Camera.main.GetComponent<camControl>().followTarget;
				if (views.ContainsKey(view) && GameObject.FindGameObjectsWithTag(views[view]).Any(g => OnScreen(g.transform.position))) shown.Add(view);
				game.Run(0.1f);
			}
			string[] firsts = { "WELCOME TO THE", "WATCH OUT", "TASTY JELLYFISH!", "SHINEY COIN!", "FLY PAST THIS", "YOU DON'T HAVE", "THIS BIG", "WARMING UP", "COMPLETE!" };
			// Where keeps every occurrence of these lines, so each prompt must appear exactly once
			// and in this order.
			Assert.Equal(firsts, game.texts.Where(firsts.Contains).ToArray());
			Assert.Equal(new[] { 10, 6, 7 }, shown);
			Assert.Equal("level select", game.scenes.Last());
			Assert.Equal(1, SaveFile.Main.awards[0]);
			Assert.Equal("1", SaveFile.Lines[366]);
		}
	}

	[Fact]
	public void EatingTheCoinBeforeItsBoxOpensDoesNotEndTheTutorial()
	{
		using (new SaveFile())
		{
			Game game = Stage(0);
			// along the top row past the first boxes, down onto the coin, back west into its box (a view with no coin), then on
			game.Script(new[] { "3 512 384", "4 512 384", "5 600 700 1.2", "6.5 1000 620 16.5", "23 560 150 1.2", "25 100 350 3.2" });
			for (int i = 0; i < 30; i++) game.Click(29 + i * 1.1f, 880, 420, 0.3f);
			game.Run(70);
			string[] firsts = { "WELCOME TO THE", "WATCH OUT", "SHINEY COIN!", "COMPLETE!" };
			// WATCH OUT is searched for but must be absent, while the coin prompt and COMPLETE!
			// still appear.
			Assert.Equal(new[] { "WELCOME TO THE", "SHINEY COIN!", "COMPLETE!" }, game.texts.Where(firsts.Contains).ToArray());
			Assert.Equal("level select", game.scenes.Last());
		}
	}

	[Fact]
	public void TheGodsGreatWindPushesSalaBackOnTheFinalStage()
	{
		using (new SaveFile())
		{
			Game game = Stage(36);
			game.Click(16, 512, 200);
			// A click high on the screen at t=16, then east held from t=17 for 30 s.
			game.Click(17, 1000, 384, 30);
			// her speed east while a gust passes her, and at her fastest
			float slowest = float.MaxValue, fastest = 0;
			// Samples Sala's eastward velocity every 0.05 s up to 40 s; slowest takes only samples
			// with a greatWind object within 2 units of her in x.
			while (game.clock < 40)
			{
				game.Run(0.05f);
				Transform sala = GameObject.FindWithTag("Player").transform;
				fastest = Mathf.Max(fastest, sala.rigidbody.velocity.x);
				if (GameObject.FindGameObjectsWithTag("greatWind").Any(g => Mathf.Abs(g.transform.position.x - sala.position.x) < 2))
					slowest = Mathf.Min(slowest, sala.rigidbody.velocity.x);
			}
			// For example, a fastest of 10 needs a gust-time minimum below 5.
			Assert.True(slowest < fastest / 2);
		}
	}

	/// <summary>
	/// Projects a world point through the main camera and accepts any pixel inside the screen,
	/// edges included; the depth of the projection is ignored.
	/// </summary>
	static bool OnScreen(Vector3 at)
	{
		Vector3 p = Camera.main.WorldToScreenPoint(at);
		return p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height;
	}

	// Swims east (or toward the given screen point) through the stage and tells whether what was asked was ever seen.
	static bool Seen(int level, Func<bool> acted, float x = 1000, float y = 330)
	{
		// Clears the baselines, so Moved measures only objects of this run and drops keys left by
		// an earlier stage.
		first.Clear();
		using (new SaveFile())
		{
			Game game = Stage(level);
			// Holds toward x,y for ten seconds from t=3; after that Sala gets no input.
			game.Click(3, x, y, 10);
			for (int i = 0; i < 140; i++)
			{
				game.Run(0.1f);
				// Stops as soon as the check holds, after at most 140 steps of 0.1 s; the SaveFile
				// is disposed on either return.
				if (acted()) return true;
			}
			return false;
		}
	}

	static T[] All<T>() where T : Component { return UnityEngine.Object.FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }

	// Whether some T has moved (or turned) from where it was first seen.
	static readonly Dictionary<Component, Vector3> first = new Dictionary<Component, Vector3>();
	static bool Moved<T>(bool turn = false) where T : Component
	{
		return All<T>().Any(c =>
		{
			// With turn, Vector3.one rotated by the transform changes under any rotation and must
			// move over 0.1; otherwise the position must move over 1 unit. A component's first
			// call stores the baseline and so returns false.
			Vector3 now = turn ? c.transform.rotation * Vector3.one : c.transform.position;
			if (!first.ContainsKey(c)) first[c] = now;
			return (now - first[c]).magnitude > (turn ? 0.1f : 1f);
		});
	}

	[Fact]
	public void PlacedThingsActThroughTheirScripts()
	{
		Assert.True(Seen(4, () => Moved<tweetControl>() && GameObject.FindWithTag("hairball")), "a tweet hops and spits a hairball");
		Assert.True(Seen(4, () => Moved<treeControl>(true)), "a tree turns to Sala");
		Assert.True(Seen(3, () => Moved<flyerControl>()), "a bumble-cat patrols");
		Assert.True(Seen(7, () => All<chainBallControl>().Any(c => c.audio.isPlaying)), "a chain ball swings (its clip's sound event)");
		Assert.True(Seen(9, () => All<snapperAnimControl>().Any(a => a.snapping && a.transform.Find("BONE MAIN/BONE head/snapSpray").particleEmitter.emit)), "a snapper snaps (snapEvent)");
		Assert.True(Seen(12, () => All<dragonAnimControl>().Any(d => d.alive) && Moved<dragonControl>()), "the dragon wakes at its trigger and charges");
		Assert.True(Seen(22, () => Moved<fireballControl>()), "a fireball leaps from the lava");
	}

	static GameObject Sala { get { return GameObject.FindWithTag("Player"); } }

	[Fact]
	public void PlacedThingsPushBreakBurnAndStand()
	{
		Assert.True(Seen(8, () => All<suckerControl>().Any(s => s.transform.Find("blowBall").animation.IsPlaying("suck"))), "a sucker sucks");
		Assert.True(Seen(8, () => All<springBlobControl>().Any(b => b.transform.Find("springSpray").particleEmitter.emit)), "a spring blob pushes Sala");
		Assert.True(Seen(5, () => Sala && Sala.transform.position.z > -7), "a wind flower's tube blows Sala north");
		Assert.True(Seen(5, () => Moved<windMillControl>(true)), "a windmill turns");
		Assert.True(Seen(12, () => All<crumblerControl>().Any(c => c.dead)), "the charging dragon breaks a jelly blob");
		Assert.True(Seen(11, () => All<jellyPyramidControl>().Any(p => p.transform.Find("jellyPyramid").animation["idle"].speed > 1)), "a jelly pyramid wobbles when bumped");
		// These two steer toward their own screen points instead of the default 1000,330.
		Assert.True(Seen(21, () => GameObject.Find("lavaSplash(Clone)"), 962, 254), "a lava wave burns Sala");
		Assert.True(Seen(2, () => GameObject.Find("collisionSpark(Clone)"), 987, 225), "Sala bumps into a tower");
		// A |dot| above 0.99 puts the rotation within a few degrees of Euler(270,180,0); the
		// absolute value accepts q and -q, which are the same rotation.
		Assert.True(Seen(19, () => All<statueControl>().Any(s => Mathf.Abs(Quaternion.Dot(s.transform.rotation, Quaternion.Euler(270, 180, 0))) > 0.99f)), "the statue stands");
	}
}
