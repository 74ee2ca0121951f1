/*
 * Checks start-up and saving: the boot scenes run unaided, a click on the title opens the main
 * menu, saveData's file loads back into the same fields and is rewritten unchanged, a save whose
 * first line isn't a number is left untouched, and PlayerPrefsX round-trips int arrays.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void BootPlaysSplashLogoAndTitleByThemselves()
	{
		using (new SaveFile())
		{
			Game game = new Game();
			game.Start("splash");
			game.Run(20);
			Assert.Equal(new[] { "splash", "logo", "title" }, game.scenes);
			// A save written from scratch has 395 lines.
			Assert.Equal(395, SaveFile.Lines.Length);
		}
	}

	[Fact]
	public void AClickOnTheTitleReachesTheMainMenu()
	{
		using (new SaveFile())
		{
			Game game = new Game();
			game.Click(16, 512, 384);
			game.Start("splash");
			game.Run(22);
			Assert.Equal(new[] { "splash", "logo", "title", "level select" }, game.scenes);
			Assert.Equal(new[] { "START GAME", "TUTORIAL", "OPTIONS", "AWARDS", "SHOP", "QUIT" }, game.texts);
			Assert.Equal(2, GameObject.FindWithTag("GameController").GetComponent<menuControl>().mType);
		}
	}

	[Fact]
	public void ASaveWrittenByTheGameLoadsBackIntoTheSameFields()
	{
		using (new SaveFile())
		{
			// Starting title creates mainControl, reached as SaveFile.Main.
			new Game().Start("title");
			mainControl m = SaveFile.Main;
			m.levelsUnlocked = 7; m.storedLevelPage = 2; m.hatCurrent = 3; m.hatsOwned[3] = 1; m.scores[4] = 90;
			m.times[4] = 33; m.coins[35] = 1; m.getJellyScore(35)[5] = 1; m.raceScore3[5] = 9; m.awards[23] = 1; m.cutSceneViewed[4] = 1;
			m.saveData();
			string[] written = SaveFile.Lines;
			// A second Game reloads every field from the file just written.
			new Game().Start("title");
			m = SaveFile.Main;
			Assert.Equal(new[] { 7, 2, 3, 1, 90, 33, 1, 1, 9, 1, 1 }, new[] { m.levelsUnlocked, m.storedLevelPage, m.hatCurrent, m.hatsOwned[3],
				m.scores[4], m.times[4], m.coins[35], m.getJellyScore(35)[5], m.raceScore3[5], m.awards[23], m.cutSceneViewed[4] });
			m.saveData();
			// Saving again must reproduce the file line for line.
			Assert.Equal(written, SaveFile.Lines);
		}
	}

	[Fact]
	public void AnUnreadableSaveIsLeftAsItIs()
	{
		string save = "not a number\n" + SaveFile.With(346, 12);
		using (new SaveFile(save))
		{
			new Game().Start("title");
			// The whole file, first line included, must read exactly as it was written before the
			// game started.
			Assert.Equal(save, File.ReadAllText(Game.SavePath));
		}
	}

	[Fact]
	public void PlayerPrefsXStoresIntArrays()
	{
		int[] values = { 3, -1, 70 };
		Assert.True(PlayerPrefsX.SetIntArray("menuTest", values));
		Assert.Equal(values, PlayerPrefsX.GetIntArray("menuTest"));
		// An absent key yields the default 4 repeated to a length of 2.
		Assert.Equal(new[] { 4, 4 }, PlayerPrefsX.GetIntArray("menuTest absent", 4, 2));
	}
}
