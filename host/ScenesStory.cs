// The story's scenes: the opening ("intro", "intro2").
using System;
using UnityEngine;
using static Build;

public static partial class Scenes
{
	static partial void RegisterStory()
	{
		Add("intro", Intro);
		Add("intro2", Intro2);
	}

	// The god's monologue: the camera circles the god and the cake, which shatters into four pieces.
	static void Intro()
	{
		GameObject cam = Camera();
		cam.transform.parent = Obj("camHolder").transform;
		cam.Child("fadeOut");
		cam.Child("whiteFlash");
		Obj("OBJ_god", null, typeof(godControl)).Child("VelvetWorm");
		Obj("BG_cylinder");
		GameObject cake = Obj("cakeFull", null, typeof(cakeFullControl));
		cake.Child("cakeFullBubbles");
		cake.Clip("bubbles", 2f, (1f, "makeBubbles", 0));
		cake.GetComponent<Animation>().clip = cake.GetComponent<Animation>().clips[0];
		foreach (string name in new[] { "sliceSprayX", "sliceSprayZ", "fx_warp", "fx_god1", "fx_shatter", "fx_speech" }) Obj(name);
		GameObject control = Obj("introController", null, typeof(introControl), typeof(clickControl));
		control.GetComponent<clickControl>().sceneType = 3;
		introControl intro = control.GetComponent<introControl>();
		intro.bubbleCakeObj = Prefab(() => { GameObject g = Obj("bubbleCake", "cake"); g.Body(); return g; });
		intro.textHolderObj = TextHolder();
		intro.beamObj = Prefab("introBeam", null, typeof(introBeamControl));
	}

	// Sala sniffs under the water, smells the bubble cake and leaps out into the sunlight.
	static void Intro2()
	{
		Camera().GetComponent<Camera>().orthographic = true;
		GameObject axo = Obj("OBJ_axolotl");
		axo.Body();
		axo.transform.position = new Vector3(0, 0, -10);
		axo.Child("axolotl").Child("BONE MAIN");
		Obj("bubbleTrail");
		Obj("bubbleTrail2", null, typeof(swimSound));
		Obj("OBJ_bubble");
		GameObject sun = Obj("OBJ_sun", null, typeof(sunControl));
		sun.Child("sunEdgeHolder");
		sun.Child("sunMESH");
		sun.GetComponent<sunControl>().sunBeamObj = Prefab("sunBeam");
		foreach (string name in new[] { "fx_sniff", "fx_wee", "fx_speech" }) Obj(name);
		GameObject control = Obj("introController", null, typeof(introControl2), typeof(clickControl));
		control.GetComponent<clickControl>().sceneType = 4;
		introControl2 intro = control.GetComponent<introControl2>();
		intro.textHolderObj = TextHolder();
		intro.skyObj = Prefab("sky", null, typeof(skyControl));
		intro.waterObj = Prefab(() => { GameObject g = Obj("water", null, typeof(lavaControl)); g.Child("MESH_lavaWave"); return g; });
		intro.splashObj = Prefab("splash");
		intro.waterBlockObj = Prefab("waterBlock");
		intro.bubblesFullObj = Prefab("bubblesFull");
		intro.waterSheetObj = Prefab("waterSheet");
	}
}
