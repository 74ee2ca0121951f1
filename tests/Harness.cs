using System;
using System.IO;
using System.Linq;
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
		// The file as it was, or null when there was none; Dispose restores or deletes by this.
		before = File.Exists(Game.SavePath) ? File.ReadAllText(Game.SavePath) : null;
		if (contents != null) { Directory.CreateDirectory(Path.GetDirectoryName(Game.SavePath)); File.WriteAllText(Game.SavePath, contents); }
		else if (before != null) File.Delete(Game.SavePath);
		Scenes.level = -1;
		// A fixed seed makes each test's random draws repeat from run to run.
		UnityEngine.Random.seed = 1;
	}
	// A save of 395 lines: a fresh game's values, with (index, value) pairs set.
	public static string With(params int[] set)
	{
		string[] lines = Enumerable.Repeat("0", 395).ToArray();
		lines[347] = "1"; lines[351] = "-1";
		for (int i = 0; i + 1 < set.Length; i += 2) lines[set[i]] = set[i + 1].ToString();
		return string.Join("\n", lines) + "\n";
	}
	public static string[] Lines { get { return File.ReadAllLines(Game.SavePath); } }
	public static mainControl Main { get { return GameObject.FindWithTag("Main").GetComponent<mainControl>(); } }
	public void Dispose()
	{
		if (before != null) File.WriteAllText(Game.SavePath, before);
		else if (File.Exists(Game.SavePath)) File.Delete(Game.SavePath);
	}
}
