using System.Linq;
using UnityEngine;
using Xunit;

// Issue 5: a stage played through the host's "level" scene and the game's own code.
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

	[Fact]
	public void StageOneIsPlayedToItsEndAndSaved()
	{
		using (new SaveFile())
		{
			Game game = Stage(1);
			game.Click(3, 1000, 330, 6);
			game.Click(12, 512, 384);
			game.Run(14);
			Assert.Equal(new[] { "STAGE 01", "GO!", "CHECK POINT", "STAGE 01", "COMPLETE!", "SCORE:", "100%", "CLICK TO CONTINUE" },
				game.texts.Where(t => t != "NOM").ToArray());
			Assert.Equal(new[] { "level", "level select" }, game.scenes);
			string[] save = SaveFile.Lines;
			Assert.Equal(new[] { "1", "1", "1", "1", "1", "1" }, save.Take(6).ToArray());
			Assert.Equal("1", save[210 + 1]);
			Assert.Equal("100", save[246 + 1]);
			Assert.Equal("2", save[346]);
			Assert.InRange(int.Parse(save[282 + 1]), 3, 6);
			Assert.Equal(1, SaveFile.Main.storedLevelPage);
		}
	}
}
