using System.Linq;
using UnityEngine;
using Xunit;

public class StoryTests
{
	// Plays from "intro" until the tutorial loads (or a minute passes); an empty "level" if none is built yet.
	static Game Opening(params float[] clicks)
	{
		Game game = new Game();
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
			Assert.Equal(new[] { "intro", "level" }, Opening(3).scenes);
			Game game = Opening(30);
			Assert.Equal(new[] { "intro", "intro2", "level" }, game.scenes);
			Assert.DoesNotContain("IT'S BUBBLE CAKE!", game.texts);
			Assert.Equal(0, SaveFile.Main.levelCurrent);
		}
	}
}
