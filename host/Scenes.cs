// The scenes: for each scene name, the objects its scripts look up, as blank placeholders.
using System;
using System.Linq;
using UnityEngine;
using static Build;

public static partial class Scenes
{
	// --level: MAIN's mainControl.levelCurrent, as a scene's inspector value would set it (-1: the default).
	public static int level = -1;

	// The glyphs of textHolderControl's table, one placeholder mesh each, named after it.
	const string glyphs = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ ___.,:;!?+-'%";

	/// <summary>
	/// Fills Runtime.scenes with one builder per scene name: the three title-side scenes here, and
	/// the rest through the four partial methods below.
	/// </summary>
	public static void Register()
	{
		Add("splash", Splash);
		Add("logo", Logo);
		Add("title", Title);
		RegisterMenus();
		RegisterLevels();
		RegisterRace();
		RegisterStory();
	}

	/// <summary>
	/// A partial void method that has no body in any part of this class does nothing when called,
	/// so Register can call each of these four without a check.
	/// </summary>
	static partial void RegisterMenus();
	static partial void RegisterLevels();
	static partial void RegisterRace();
	static partial void RegisterStory();

	// MAIN comes first, in whichever scene the game starts.
	static void Add(string name, Action build)
	{
		// The builder runs MainObject only when no object tagged Main can be found, and always
		// runs the scene's own build after it, so scene scripts can rely on MAIN being there.
		Runtime.scenes[name] = () => { if (!GameObject.FindWithTag("Main")) MainObject(); build(); };
	}

	static void MainObject()
	{
		GameObject main = Obj("MAIN", "Main", typeof(mainControl), typeof(musicControl), typeof(textMeshHandler));
		main.Child("fx_fadein");
		main.Child("fx_fadeout");
		mainControl m = main.GetComponent<mainControl>();
		// A negative level leaves levelCurrent as the component already has it; --level 3, for
		// example, sets it to 3.
		if (level >= 0) m.levelCurrent = level;
		m.faderObj = Prefab("fader", null, typeof(screenFadeControl));
		m.faderObj.Child("blackFade");
		m.awardObj = Prefab("award", "achievement", typeof(acBoxControl));
		m.awardObj.Child("ac icon");
		m.awardObj.Child("ac box");
		m.awardObj.GetComponent<acBoxControl>().textHolderObj = TextHolder();
		// One mesh per character of glyphs, in the same order: 50 meshes, with index 10 named "A"
		// and three of them named "_".
		main.GetComponent<textMeshHandler>().textMeshArray = glyphs.Select(c => new Mesh { name = c.ToString() }).ToArray();
	}

	public static GameObject TextHolder()
	{
		GameObject holder = Prefab("textHolder", "text", typeof(textHolderControl));
		textHolderControl t = holder.GetComponent<textHolderControl>();
		t.chaObj = Prefab("cha", null, typeof(textControl));
		t.optionBubbleObj = Prefab("optionBubble");
		return holder;
	}

	static void Splash()
	{
		Camera();
		Obj("fadeIn");
		Obj("fadeOut");
		Obj("splash", null, typeof(splashScreenControl));
	}

	static void Logo()
	{
		Camera(position: new Vector3(0, 20, 0));
		Obj("fadeIn");
		Obj("fadeOut");
		Obj("PAR_oddityshine");
		Obj("fx_logo3");
		Obj("OBJ_introLogo").Child("MESH_cam");
		GameObject warp = Obj("OBJ_warpBG", null, typeof(warpBGControl));
		warp.Child("MESH_warpBG");
		GameObject logo = Obj("MOD_oddityLogo", null, typeof(oddityLogoControl));
		logo.GetComponent<oddityLogoControl>().splashObj = Prefab("splash");
		foreach (string part in new[] { "t_Y", "t_T", "t_I", "t_D 1", "t_D", "BONE_O" }) logo.Child(part);
		// Six events 0.2 s apart, from 0.4 s to 1.4 s, call logoEvent with 1 to 6, all within the
		// 2.5 s clip.
		logo.Clip("logo", 2.5f, (0.4f, "logoEvent", 1), (0.6f, "logoEvent", 2), (0.8f, "logoEvent", 3), (1f, "logoEvent", 4), (1.2f, "logoEvent", 5), (1.4f, "logoEvent", 6));
		logo.GetComponent<Animation>().clip = logo.GetComponent<Animation>().clips[0];
		logo.GetComponent<Animation>().clips[0].loop = false;
		Obj("logo", null, typeof(logoControl));
	}

	static void Title()
	{
		Camera(position: new Vector3(0, 20, 0));
		Obj("GameController", "GameController", typeof(clickControl), typeof(titleControl), typeof(textHandler))
			.GetComponent<clickControl>().sceneType = 2;
	}
}
