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
			Assert.Equal(395, SaveFile.Lines.Length);
		}
	}
}
