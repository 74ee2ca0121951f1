using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The frenzy stages, played through the host's "level" scene and the game's own code.
public class FrenzyTests
{
	/// <summary>
	/// Each scene in after gets an empty builder so the stage can load it when it ends; game.scenes
	/// still records that load.
	/// </summary>
	static Game Stage(int level, params string[] after)
	{
		Scenes.level = level;
		Game game = new Game();
		foreach (string scene in after) Runtime.scenes[scene] = () => { };
		game.Start("level");
		return game;
	}

	// The four pages of the frenzy info box, then a swim east to the cake and a click to continue.
	static Game ToTheCake(int level, params string[] after)
	{
		Game game = Stage(level, after);
		foreach (float t in new[] { 13, 14.5f, 16, 17.5f }) game.Click(t, 512, 384);
		// Held 8 s, from 19 to 27 s; the click at 43 s continues past the score.
		game.Click(19, 1000, 384, 8);
		game.Click(43, 512, 384);
		game.Run(47);
		return game;
	}

	static void InOrder(Game game, params string[] texts)
	{
		// IndexOf gives each text's first showing, so a text shown twice counts where it first
		// appeared; -1 means it was never shown.
		int[] at = texts.Select(t => game.texts.IndexOf(t)).ToArray();
		Assert.DoesNotContain(-1, at);
		// Equal indexes pass, so the order need only be non-decreasing.
		Assert.Equal(at.OrderBy(i => i), at);
	}

	[Fact]
	public void StageTenIsEatenAndTheFirstPieceSaved()
	{
		using (new SaveFile())
		{
			Game game = ToTheCake(10, "level select");
			InOrder(game, "MMM! I CAN SMELL...", "BUBBLE CAKE!!", "I MUST HAVE IT!!", "GO!", "99", "MUNCH", "B", "SCORE:", "CLICK TO CONTINUE");
			Assert.Equal(new[] { "level", "level select" }, game.scenes);
			Assert.Equal(1, SaveFile.Main.awards[1]);
			Assert.Equal("1", SaveFile.Lines[366 + 1]);
		}
	}

	[Fact]
	public void StageThirtyBeforeThirtyCoinsAsksForTheCredits()
	{
		using (new SaveFile())
		{
			Game game = ToTheCake(30, "credits");
			Assert.Equal(new[] { "level", "credits" }, game.scenes);
			Assert.Equal(0, SaveFile.Main.trueEnding);
			Assert.Equal(1, SaveFile.Main.awards[3]);
		}
	}

	[Fact]
	public void TimeOverKillsSalaAndSheRespawnsFrenzied()
	{
		using (new SaveFile())
		{
			Game game = Stage(10);
			foreach (float t in new[] { 13, 14.5f, 16, 17.5f }) game.Click(t, 512, 384);
			// No swim follows the info box, so the stage's timer is left to run out.
			game.Run(125);
			InOrder(game, "99", "50", "10", "00", "TIME OVER!", "TRY AGAIN!");
			// A second GO! shows the stage started again after TRY AGAIN!.
			Assert.Equal(2, game.texts.Count(t => t == "GO!"));
			Assert.Equal(1, GameObject.FindWithTag("Player").GetComponent<frenzyControl>().frenzyStage);
		}
	}

	[Fact]
	public void TheRivalCaughtFiveTimesDropsTheCake()
	{
		using (new SaveFile())
		{
			Game game = Stage(35, "credits");
			game.Click(11, 512, 384);
			game.Run(12);
			rivalControl rival = GameObject.FindWithTag("rival").GetComponent<rivalControl>();
			// Sala catches the rival wherever it is, each time it runs again.
			while (rival.stateCurrent < 3 && game.clock < 40)
			{
				if (rival.stateCurrent == 1) GameObject.FindWithTag("Player").transform.position = rival.transform.position;
				game.Run(0.1f);
			}
			Assert.Equal(3, rival.stateCurrent);
			game.Run(20);
			game.Click(game.clock, 512, 384);
			game.Run(4);
			InOrder(game, "HEY! THAT'S MY CAKE!", "NO, IT'S MINE.", "GO!", "MUNCH", "SCORE:", "CLICK TO CONTINUE");
			Assert.Equal(1, SaveFile.Main.awards[22]);
			Assert.Equal(1, SaveFile.Main.awards[4]);
			Assert.Equal(new[] { "level", "credits" }, game.scenes);
			Assert.Equal(1, SaveFile.Main.trueEnding);
		}
	}

	// Unreachable by a player of this build (inAppArray is neither saved nor bought without the online shop):
	// the flag menuControl sets when a charge is used.
	[Fact]
	public void AFrenzyChargeMakesANormalStageAFrenzyWithNoTimeLimit()
	{
		using (new SaveFile())
		{
			Game game = Stage(1);
			SaveFile.Main.frenzyChargeUsed = true;
			game.Run(15);
			frenzyControl frenzy = GameObject.FindWithTag("Player").GetComponent<frenzyControl>();
			Assert.Equal(0, frenzy.frenzyStage);
			Assert.False(frenzy.timerActive);
			Assert.Equal(2, frenzy.GetComponent<playerControl>().frenzy);
			Assert.Contains("GO!", game.texts);
			Assert.DoesNotContain("99", game.texts);
		}
	}
}
