// The story's scenes: the opening ("intro", "intro2"), the god's "cut scene" and the "credits".
using System;
using UnityEngine;
using static Build;

public static partial class Scenes
{
	static partial void RegisterStory()
	{
		Add("intro", Intro);
		Add("intro2", Intro2);
		Add("cut scene", CutScene);
		Add("credits", Credits);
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

	// The skip button (menuGameControl), as levelControl's pause button is made.
	static GameObject SkipButton()
	{
		GameObject skip = Prefab("menuGame", "menuItem", typeof(menuGameControl));
		skip.Child("menuImg");
		return skip;
	}

	// A map scene's controller: levelSetup (with its prefabs and the layouts), a text handler, the mesh groups.
	static GameObject MapController(int setupType, params Type[] scripts)
	{
		GameObject gc = Obj("GameController", "GameController", scripts);
		levelSetup s = gc.Get<levelSetup>();
		s.sceneType = setupType;
		LevelSetupPrefabs(s);
		gc.Get<levelData>();
		gc.Get<textHandler>().textHolderObj = TextHolder();
		MeshGroups();
		return gc;
	}

	// The god (finalBossControl): the golden worm, rammed on stage 36 (a solid collider, the worm's sound for its
	// great wind and its cry), with its cloud and the "softOne" it hides when defeated.
	public static GameObject God()
	{
		GameObject god = Prefab("god", null, typeof(finalBossControl));
		Sphere(god, 1.5f, false);
		Clips(god.Child("VelvetWorm", null, typeof(soundControl)), "idle", "pose", "run");
		Path(god, "VelvetWorm/BONE MAIN/BONE body 1/MESH eyelid left");
		Path(god, "VelvetWorm/BONE MAIN/BONE body 1/MESH eyelid left01");
		god.Child("godCloud");
		god.Child("softOne", null, typeof(softOneControl));
		finalBossControl fb = god.GetComponent<finalBossControl>();
		fb.windObj = Prefab("wind", null, typeof(windTrailControl));
		fb.windObj.Get<TrailRenderer>();
		// the great wind is spawned at y 5: its trigger reaches down to Sala's plane
		GameObject gust = Prefab("greatWind", "greatWind", typeof(greatWindControl));
		gust.Clip("idle", 1f);
		Box(gust, new Vector3(4f, 12f, 4f), true);
		fb.greatWindObj = gust;
		fb.magicSprayObj = Prefab("magicSpray");
		fb.whiteOut = Prefab("whiteOut");
		return god;
	}

	// The god confronts Sala on the final stage's map (level 36): before the stage, and after the god is rammed.
	static void CutScene()
	{
		LevelCamera();
		GameObject gc = MapController(2, typeof(cutSceneControl));
		Handlers(gc);
		cutSceneControl c = gc.GetComponent<cutSceneControl>();
		c.menuGameObj = SkipButton();
		c.screenCoverObj = Prefab("screenCover", "screenCover", typeof(screenCoverControl));
		SceneObjects();
		UnityEngine.Object.Instantiate(Player("player", typeof(playerControl), typeof(LookAtMouse), typeof(hatHandler)), new Vector3(104, 0, -10.5f), Quaternion.identity);
	}

	// The ending text, the credits and the logo, over Sala swimming across the credits backdrop (level 39) and diving.
	static void Credits()
	{
		GameObject cam = Camera(position: new Vector3(0, 15, 0));
		cam.camera.orthographic = true;
		cam.camera.orthographicSize = 7.5f;
		GameObject gc = MapController(1, typeof(creditsControl), typeof(clickControl));
		clickControl click = gc.GetComponent<clickControl>();
		click.sceneType = 10;
		click.alive = true;
		creditsControl credits = gc.GetComponent<creditsControl>();
		credits.menuGameObj = SkipButton();
		credits.waterObj = Prefab(() => { GameObject g = Obj("water", null, typeof(lavaControl)); g.Child("MESH_lavaWave"); return g; });
		credits.bubblesFullObj = Prefab("bubblesFull");
		credits.waterBlockObj = Prefab("waterBlock");
		credits.waterSheetObj = Prefab("waterSheet");
		Obj("lookDir").transform.localEulerAngles = new Vector3(0, 90, 0);
		Obj("OBJ_bubble");
		Obj("bubbleTrail");
		Obj("bubbleTrail2", null, typeof(swimSound));
		Obj("oddityLogo").renderer.enabled = false;
		Obj("blackFadeOut");
		GameObject sun = Obj("OBJ_sun", null, typeof(sunControl));
		sun.Child("sunEdgeHolder");
		sun.Child("sunMESH");
		sun.GetComponent<sunControl>().sunBeamObj = Prefab("sunBeam");
		GameObject axo = Obj("player", "Player", typeof(axoCreditsControl));
		axo.Body();
		axo.Collide<SphereCollider>().radius = 0.6f;
		axo.Child("axolotl").Clip("swim", 1f);
		Path(axo, "axolotl/BONE MAIN");
		axo.GetComponent<axoCreditsControl>().splashObj = Prefab("splash");
	}
}
