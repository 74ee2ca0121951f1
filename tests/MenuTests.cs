/*
 * Starts the "level select" scene with timed clicks queued beforehand and checks the menu's pages,
 * stage details, options, awards, hat shop and info boxes. Results are read from the texts shown,
 * the scenes loaded, mainControl's fields and lines of the save file. Every test opens a SaveFile
 * built by SaveFile.With from (line, value) pairs. Menu maps "level" and "intro" to empty scenes,
 * so leaving the menu is recorded without running them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Level select, played by clicks on the places the host prints (blobs sit where their stage number is printed;
// the main menu's bubbles 1.7 left of their labels: START 614,565, TUTORIAL 100,508, OPTIONS 192,405, AWARDS
// 283,301, SHOP 375,198, QUIT 467,95; page arrows 217,650 and 807,650; YES/NO 364,142 and 660,142).
public class MenuTests
{
	/// <summary>
	/// Reads clicks as (time, x, y) triples; an incomplete trailing triple is dropped by the i + 2
	/// &lt; Length test. They are queued before Start so the first can land at t=2.
	/// </summary>
	static Game Menu(params float[] clicks)
	{
		Game game = new Game();
		Runtime.scenes["level"] = Runtime.scenes["intro"] = () => { };
		for (int i = 0; i + 2 < clicks.Length; i += 3) game.Click(clicks[i], clicks[i + 1], clicks[i + 2]);
		game.Start("level select");
		return game;
	}

	[Fact]
	public void PagesStageDetailsTimesAndStartingAStage()
	{
		// stage 11: jellyfish 1 and 2, its coin, 85%, 17 s (gold: target 18); 12 stages unlocked
		using (new SaveFile(SaveFile.With(60, 1, 61, 1, 221, 1, 257, 85, 293, 17, 346, 12)))
		{
			// START, the right page arrow, stage 11's blob at 256,496, two points on its panel,
			// then YES at 364,142.
			Game game = Menu(2, 614, 565, 3.5f, 807, 650, 5.5f, 256, 496, 7, 840, 614, 8.5f, 512, 142, 10, 364, 142);
			game.Run(13);
			Assert.Equal("2", SaveFile.Lines[347]);
			// The saved 17 s shows as 0:17 beside the gold target 0:18 and two further times.
			foreach (string t in new[] { "GELATOPIA", "11", "85%", "0:17", "0:18", "0:27", "0:39" }) Assert.Contains(t, game.texts);
			Assert.Equal(new[] { "level select", "level" }, game.scenes);
			Assert.Equal(11, SaveFile.Main.levelCurrent);
		}
	}

	[Fact]
	public void NewGameLoadsTheIntroAndTutorialLoadsLevelZero()
	{
		using (new SaveFile(SaveFile.With()))
		{
			// Each Menu call builds a new Game on the same empty save; START loads intro, TUTORIAL
			// loads level, and both leave levelCurrent at 0.
			Menu(2, 614, 565).Run(5);
			Assert.Equal("intro", Application.loadedLevelName);
			Assert.Equal(0, SaveFile.Main.levelCurrent);
			Menu(2, 100, 508).Run(5);
			Assert.Equal("level", Application.loadedLevelName);
			Assert.Equal(0, SaveFile.Main.levelCurrent);
		}
	}

	[Fact]
	public void OptionsToggleSoundAndWipeData()
	{
		using (new SaveFile(SaveFile.With(346, 12)))
		{
			// OPTIONS at t=2, the sound toggle at 3.5 and 5.5, then 464,411 and 364,354 for the
			// wipe.
			Game game = Menu(2, 192, 405, 3.5f, 468, 535, 5.5f, 468, 535, 7, 464, 411, 8.5f, 364, 354);
			game.Run(5);
			Assert.Equal(new[] { 1f, 0f }, new[] { SaveFile.Main.soundState, AudioListener.volume });
			Assert.Equal("1", SaveFile.Lines[348]);
			game.Run(2);
			Assert.Equal(new[] { 0f, 1f }, new[] { SaveFile.Main.soundState, AudioListener.volume });
			game.Run(5);
			Assert.Equal("title", Application.loadedLevelName);
			Assert.Equal("0", SaveFile.Lines[346]);
		}
	}

	[Fact]
	public void QuitEndsTheProgram()
	{
		// Run returns false once the program has quit; QUIT is clicked at t=2.
		using (new SaveFile(SaveFile.With()))
			Assert.False(Menu(2, 467, 95).Run(10));
	}

	[Fact]
	public void AwardPagesAndAnAwardPopUp()
	{
		using (new SaveFile(SaveFile.With(365, 1, 366, 1)))
		{
			Game game = Menu(2, 283, 301, 5, 807, 650);
			game.Run(8);
			foreach (string t in new[] { "4%", "WARMING UP", "FINISH THE TUTORIAL.", "PAGE 2", "EXQUISITE" }) Assert.Contains(t, game.texts);
			// two awards at once, and a third while the second waits: each pops up in turn and is saved
			SaveFile.Main.unlockAward(9);
			SaveFile.Main.unlockAward(10);
			game.Run(2);
			SaveFile.Main.unlockAward(11);
			game.Run(15);
			// Each award pops up once; the names are sorted before comparing, so the order of the
			// pop-ups isn't checked.
			Assert.Equal(3, game.texts.Count(t => t == "AWARD UNLOCKED!"));
			Assert.Equal(new[] { "COLLECTOR", "DEVOTED", "PERFECTION" }, game.texts.Where(t => t == "COLLECTOR" || t == "DEVOTED" || t == "PERFECTION").OrderBy(t => t));
			Assert.Equal(new[] { "1", "1", "1", "4" }, new[] { SaveFile.Lines[375], SaveFile.Lines[376], SaveFile.Lines[377], SaveFile.Lines[365] });
		}
	}

	[Fact]
	public void HatShopBuysRefusesAndChangesHats()
	{
		// 13 jellyfish to spend; the crown (not sold) already owned
		using (new SaveFile(SaveFile.With(353, 13, 364, 1)))
		{
			// SHOP; SANTA HAT (18: refused); WOOLLY HAT (12); YES; then the four info boxes clicked away
			Game game = Menu(2, 375, 198, 4, 740, 444, 5.5f, 284, 444, 7.5f, 364, 142, 11, 512, 384, 13, 512, 384, 15, 512, 384, 17, 512, 384);
			game.Run(6);
			Assert.DoesNotContain("SANTA HAT", game.texts);
			game.Run(14);
			Assert.Equal(new[] { "0", "12", "1", "1" }, new[] { SaveFile.Lines[351], SaveFile.Lines[354], SaveFile.Lines[355], SaveFile.Lines[372] });
			Assert.Contains("HAT-OWNER", game.texts);
			Vector3 sala = Camera.main.WorldToScreenPoint(GameObject.FindWithTag("Player").transform.position);
			game.Click(game.clock + 0.1f, sala.x, sala.y);
			game.Run(2);
			Assert.Equal(9, SaveFile.Main.hatCurrent);
			Assert.Equal("9", SaveFile.Lines[351]);
		}
	}

	[Fact]
	public void InfoBoxesAndTheCoinEvents()
	{
		using (new SaveFile(SaveFile.With(346, 10)))
		{
			Game game = Menu(2, 512, 384, 4, 512, 384);
			SaveFile.Main.unlockLevel(11);
			game.Run(7);
			foreach (string t in new[] { "CONGRATULATIONS!", "IT'S TIME TO", "GELATOPIA" }) Assert.Contains(t, game.texts);
		}
		using (new SaveFile(SaveFile.With(Enumerable.Range(211, 30).SelectMany(l => new[] { l, 1 }).Concat(new[] { 346, 31 }).ToArray())))
		{
			Game game = Menu();
			game.Run(8);
			Assert.Contains("TWILIGHT FOREST UNLOCKED!!", game.texts);
			Assert.Equal("2", SaveFile.Lines[350]);
		}
		using (new SaveFile(SaveFile.With(Enumerable.Range(211, 35).SelectMany(l => new[] { l, 1 }).Concat(new[] { 346, 36, 350, 2 }).ToArray())))
		{
			Game game = Menu();
			game.Run(10);
			Assert.Contains("FINAL STAGE UNLOCKED!!", game.texts);
			Assert.Contains("FINAL", game.texts);
			Assert.Equal("3", SaveFile.Lines[350]);
		}
	}
}
