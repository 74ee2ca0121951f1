using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class StoryTests
{
	// Plays from "intro" until the tutorial loads (or a minute passes); an empty "level" if none is built yet.
	static Game Opening(params float[] clicks)
	{
		Game game = new Game();
		// This adds an empty placeholder so that loading "level" succeeds before that scene is
		// built.
		if (!Runtime.scenes.ContainsKey("level")) Runtime.scenes["level"] = () => { };
		foreach (float t in clicks) game.Click(t, 512, 384);
		game.Start("intro");
		while (game.clock < 60 && !game.scenes.Contains("level")) game.Run(0.5f);
		return game;
	}

	[Fact]
	public void OpeningPlaysThroughToTheTutorial()
	{
		using (new SaveFile())
		{
			Game game = Opening();
			Assert.Equal(new[] { "intro", "intro2", "level" }, game.scenes);
			Assert.Equal(new[] { "I HAVE CREATED THE", "FINEST CAKE IN THE GALAXY!", "BUT TO WHOM", "SHOULD I GIFT IT?",
				"IT IS TOO GOOD", "FOR A SINGLE MORTAL.", "DIVIDE AND SCATTER", "ACROSS THE LANDS!!",
				"I SMELL SOMETHING GOOD!", "IT'S BUBBLE CAKE!" }, game.texts.Where(t => t != "SNIFF"));
			Assert.Contains("SNIFF", game.texts);
			Assert.Equal(0, SaveFile.Main.levelCurrent);
			Assert.Equal(0, SaveFile.Main.sceneType);
		}
	}

	[Fact]
	public void AClickSkipsEitherSceneToTheTutorial()
	{
		using (new SaveFile())
		{
			// A click at 3 s falls in the intro and skips intro2. A click at 30 s falls in intro2.
			Assert.Equal(new[] { "intro", "level" }, Opening(3).scenes);
			Game game = Opening(30);
			Assert.Equal(new[] { "intro", "intro2", "level" }, game.scenes);
			// Skipping intro2 cuts it off before its last line is shown.
			Assert.DoesNotContain("IT'S BUBBLE CAKE!", game.texts);
			Assert.Equal(0, SaveFile.Main.levelCurrent);
		}
	}

	// Goes to a scene through mainControl's fade, as the game's scripts do.
	static void Goto(Game game, int scene)
	{
		// The scene is set before the fade starts. Run(2) lets the fade finish and the scene load.
		SaveFile.Main.gotoScene = scene;
		SaveFile.Main.fade(false);
		game.Run(2);
	}

	[Fact]
	public void EndingsShowTheirTextTheCreditsAndTheLogoThenLevelSelect()
	{
		// stage 30 finished at progress 1 (ending 0, first viewing); ending 1 seen before
		using (new SaveFile(SaveFile.With(346, 31, 350, 1, 391, 1)))
		{
			Game game = new Game();
			// The credits pick their ending text from this stage.
			Scenes.level = 30;
			game.Start("credits");
			game.Run(45);
			Assert.Equal(new[] { "SALA HAS EATEN MOST", "OF THE BUBBLE CAKE...", "BUT WHERE CAN HE", "FIND THE LAST PIECE?", "PERHAPS THE ANSWER",
				"LIES WITHIN THE", "GOLDEN COINS.", "PROGRAMMING, GRAPHICS AND SOUND BY", "ROBIN HALE", "DEVELOPED BY" }, game.texts.Take(10));
			Assert.Equal(new[] { "credits", "level select" }, game.scenes);
			Assert.Equal("1", SaveFile.Lines[390]);
			// after stage 35 at progress 2, on a repeat viewing: the skip button ends it early
			Goto(game, 11);
			// At (899, 655) the click hits the skip button, one second after the credits begin.
			game.Click(game.clock + 1, 899, 655);
			game.Run(6);
			Assert.Equal(new[] { "credits", "level select", "credits", "level select" }, game.scenes);
			Assert.Equal(1, SaveFile.Main.trueEnding);
			Assert.Contains("SALA HAS EATEN THE", game.texts);
			// "ROBIN HALE" appears only once over both viewings, so the skip ended the second
			// viewing before the credits rolled.
			Assert.Single(game.texts, t => t == "ROBIN HALE");
		}
	}

	[Fact]
	public void TheFinalStageFromTheFirstCutSceneToTheGodsDefeatAndTheCredits()
	{
		// progress 3, level select on its last page: START, then the FINAL blob; then swim east into the god
		using (new SaveFile(SaveFile.With(Enumerable.Range(211, 35).SelectMany(l => new[] { l, 1 }).Concat(new[] { 346, 36, 347, 4, 350, 3 }).ToArray())))
		{
			Game game = new Game();
			game.Click(2, 614, 565);
			game.Click(4, 511, 334);
			game.Start("level select");
			while (game.clock < 60 && !game.scenes.Contains("level")) game.Run(0.5f);
			// This click fires 15 s after the level has loaded.
			game.Click(game.clock + 15, 512, 200);
			game.Click(game.clock + 17, 1000, 384, 40);
			while (game.clock < 200 && game.scenes.Count < 6) game.Run(0.5f);
			Assert.Equal(new[] { "level select", "cut scene", "level", "cut scene", "credits", "level select" }, game.scenes);
			foreach (string t in new[] { "YOU! DID YOU", "GREEDY LITTLE...!!", "BEGONE!!", "URH!", "CHAMPION", "MORTALS AGAIN!!", "SALA DEFEATED THE", "BEING SO GREEDY.", "DEVELOPED BY" })
				Assert.Contains(t, game.texts);
			string[] save = SaveFile.Lines;
			// Index 350 moves from progress 3 to 4.
			Assert.Equal(new[] { "4", "1", "1" }, new[] { save[350], save[364], save[371] });
			// Only indices 392 to 394 become 1. Indices 390 and 391 stay 0.
			Assert.Equal(new[] { "0", "0", "1", "1", "1" }, save.Skip(390).Take(5));
			// the first cut scene again: seen before, so its skip button goes straight to stage 36
			Goto(game, 9);
			game.Click(game.clock + 1, 899, 655);
			game.Run(3);
			Assert.Equal(new[] { "cut scene", "level" }, game.scenes.Skip(6));
			Assert.Single(game.texts, t => t == "MMMM YES!");
			// Skipping a cut scene that has been seen before still sets the current level to 36.
			Assert.Equal(36, SaveFile.Main.levelCurrent);
		}
	}
}
