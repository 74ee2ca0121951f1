// The start: runs the game on the UnityEngine stand-in, doing Unity's part.
// dotnet run --project host -- [--scene NAME] [--level N] [--seconds S] [--input FILE] [--seed N]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		string scene = "splash", input = null;
		float seconds = 600;
		// Options are read in pairs, so a last option with no value after it is ignored; an
		// unknown option ends the run with exit code 2.
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			string v = args[i + 1];
			switch (args[i])
			{
				case "--scene": scene = v; break;
				case "--level": Scenes.level = int.Parse(v); break;
				case "--seconds": seconds = float.Parse(v, CultureInfo.InvariantCulture); break;
				case "--input": input = v; break;
				case "--seed": UnityEngine.Random.seed = int.Parse(v); break;
				default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
			}
		}
		Game game = new Game(Console.Out);
		if (input != null) game.Script(File.ReadAllLines(input));
		game.Start(scene);
		game.Run(seconds);
		Console.WriteLine("saved " + Game.SavePath);
		return 0;
	}
}

// One run of the game: the scenes, the frame loop at 60 per second, the mouse script, and the texts shown.
public class Game
{
	public static string SavePath { get { return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "/Salawander/salaData.txt"; } }

	readonly TextWriter output;
	/// <summary>
	/// Kept sorted by time, so in Run a later click's position overrides an earlier one's.
	/// </summary>
	readonly List<(float time, Vector3 at, float hold)> clicks = new List<(float, Vector3, float)>();
	readonly HashSet<GameObject> shown = new HashSet<GameObject>();
	public readonly List<string> texts = new List<string>();
	public readonly List<string> scenes = new List<string>();
	public float clock;

	public Game(TextWriter output = null)
	{
		// A null writer becomes TextWriter.Null, so output can always be written to.
		this.output = output ?? TextWriter.Null;
		Runtime.Reset();
		Screen.width = 1024; Screen.height = 768;
		Scenes.Register();
		Runtime.sceneLoaded += name => { scenes.Add(name); this.output.WriteLine("scene " + name); };
	}

	// Lines of "TIME X Y [HOLD]": at TIME seconds the mouse moves to (X, Y) and Fire2 is held for HOLD seconds.
	public void Script(IEnumerable<string> lines)
	{
		foreach (string line in lines)
		{
			string[] p = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			// Lines with fewer than three fields, or starting with "#", are skipped; any other
			// field that is not a number makes float.Parse throw.
			if (p.Length < 3 || p[0].StartsWith("#")) continue;
			float[] n = p.Select(x => float.Parse(x, CultureInfo.InvariantCulture)).ToArray();
			Click(n[0], n[1], n[2], n.Length > 3 ? n[3] : 0.1f);
		}
	}

	// Kept in time order, so a later click's place wins over an earlier one's whatever order they were given in.
	public void Click(float time, float x, float y, float hold = 0.1f) { clicks.Insert(clicks.FindLastIndex(c => c.time <= time) + 1, (time, new Vector3(x, y, 0), hold)); }

	public void Start(string scene) { Runtime.Boot(scene); }

	// Runs frames until Application.Quit or the given seconds of play; false once the game has quit.
	public bool Run(float seconds)
	{
		float end = clock + seconds;
		// The 1e-4 margin stops float rounding in the summed frame times from adding one extra
		// frame at the end.
		while (!Runtime.quit && clock < end - 1e-4f)
		{
			// Fire2 is cleared every frame, so it is held only while the clock is inside some
			// click's hold window.
			Input.held.Clear();
			foreach (var c in clicks)
				if (clock >= c.time && clock <= c.time + c.hold + 1e-4f) { Input.mousePosition = c.at; Input.held.Add("Fire2"); }
				else if (clock >= c.time) Input.mousePosition = c.at;
			Runtime.Frame();
			clock += Runtime.frameTime;
			Show();
		}
		return !Runtime.quit;
	}

	// Prints each text once as it appears, read from its glyph meshes, at its place on the screen.
	void Show()
	{
		foreach (GameObject o in Runtime.objects.ToArray())
		{
			// Each object is printed at most once, and destroyed objects are skipped.
			if (!o || shown.Contains(o)) continue;
			Transform[] glyphs = o.transform.Cast<Transform>().Where(t => t.GetComponent<textControl>()).ToArray();
			if (!o.GetComponent<textHolderControl>() && glyphs.Length == 0) continue;
			MeshFilter merged = o.GetComponent<MeshFilter>();
			string text;
			Vector3 at;
			// A merged mesh takes priority: its text is the names of its combined parts, placed at
			// the object's own position.
			if (merged && merged.mesh && merged.mesh.combined.Length > 0)
			{
				text = string.Concat(merged.mesh.combined.Select(m => m.name));
				at = o.transform.position;
			}
			else if (glyphs.Length > 0)
			{
				text = string.Concat(glyphs.Select(g => g.GetComponent<MeshFilter>().mesh.name));
				// The text sits at the average glyph position; for example, glyphs at x 0 and 2
				// give x 1.
				at = glyphs.Aggregate(Vector3.zero, (s, g) => s + g.position) / glyphs.Length;
			}
			else continue;
			shown.Add(o);
			texts.Add(text);
			Camera cam = Camera.main;
			// Without a main camera the text is reported at 0,0.
			Vector3 p = cam ? cam.WorldToScreenPoint(at) : Vector3.zero;
			output.WriteLine("text \"" + text + "\" at " + Mathf.Round(p.x) + "," + Mathf.Round(p.y));
		}
	}
}
