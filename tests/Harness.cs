using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Keeps the save file as it was before a test and puts it back after.
public class SaveFile : IDisposable
{
	readonly string before;
	public SaveFile(string contents = null)
	{
		before = File.Exists(Game.SavePath) ? File.ReadAllText(Game.SavePath) : null;
		if (contents != null) { Directory.CreateDirectory(Path.GetDirectoryName(Game.SavePath)); File.WriteAllText(Game.SavePath, contents); }
		else if (before != null) File.Delete(Game.SavePath);
		Scenes.level = -1;
		UnityEngine.Random.seed = 1;
	}
	public static string[] Lines { get { return File.ReadAllLines(Game.SavePath); } }
	public static mainControl Main { get { return GameObject.FindWithTag("Main").GetComponent<mainControl>(); } }
	public void Dispose()
	{
		if (before != null) File.WriteAllText(Game.SavePath, before);
		else if (File.Exists(Game.SavePath)) File.Delete(Game.SavePath);
	}
}
