// The frenzy stages' prefabs in the "level" scene: frenzyControl's (on Sala's prefab), the end-of-frenzy fall
// (levelControl.axoFallObj) and the rival of stage 35 (levelControl.rivalObj).
using System;
using UnityEngine;
using static Build;

public static partial class Scenes
{
	static void FrenzyPrefabs(levelControl l, levelSetup s)
	{
		GameObject popper = s.exitBubbleObj.GetComponent<exitBubbleControl>().partyPopperObj;
		frenzyControl f = l.playerObj.GetComponent<frenzyControl>();
		f.deadBeeObj = DeadEnemy(0, "bumbleCat", "fly");
		f.deadTweetObj = DeadEnemy(1, "tweet", "death");
		f.deadSuckerObj = DeadEnemy(2, "blowBall", "suck");
		f.deadSnapperObj = DeadEnemy(3, "snapper", "attack");
		f.warpBGObj = WarpBG();
		f.brorbObj = Prefab("brorb", null, typeof(brorbControl));
		f.skyObj = Prefab("sky", "sky", typeof(skyControl));
		f.biteObj = Prefab("bite");
		f.burpObj = Prefab("burp");

		GameObject fall = Prefab("axoFall", "Player", typeof(axoFallControl), typeof(LookAtMouse));
		fall.GetComponent<LookAtMouse>().axoFalling = true;
		Clips(fall.Child("axolotl"), "swim", "squirm");
		Path(fall, "axolotl/BONE MAIN");
		axoFallControl a = fall.GetComponent<axoFallControl>();
		a.fallSpeed = 15;
		a.waterObj = Prefab(() => { GameObject g = Obj("water", null, typeof(lavaControl)); g.Child("MESH_lavaWave"); return g; });
		a.waterSheetObj = WarpBG();
		a.splashObj = Prefab("splash");
		a.waterBlockObj = Prefab("waterBlock");
		a.deadBeeObj = f.deadBeeObj;
		a.worldCollapseObj = Prefab("worldCollapse");
		a.bubblesFullObj = Prefab("bubblesFull");
		a.burpObj = f.burpObj;
		a.partyPopperObj = popper;
		l.axoFallObj = fall;

		GameObject rival = Prefab("rival", "rival", typeof(rivalControl));
		Sphere(rival, 1.5f, true);
		rival.Child("sweatSpray");
		rival.Child("OBJ_hatWizard").Clip("idle", 1f);
		Path(rival, "OBJ_hatWizard/MESH_wizardHat");
		Path(rival, "cake/MESH_cake");
		rival.Child("axolotl").Clip("swim", 1f);
		Path(rival, "axolotl/BONE MAIN").Get<TrailRenderer>();
		rivalControl r = rival.GetComponent<rivalControl>();
		r.lookDirObj = Prefab("lookDir");
		r.moveDirObj = Prefab("moveDir");
		r.rivalArrowObj = Prefab("rivalArrow");
		r.jellyObj = s.jellyBlobObj;
		r.jellyfishObj = s.jellyfishObj;
		r.coinObj = s.coinObj;
		r.cakeObj = s.cakeObj;
		r.sparkleObj = Prefab("sparkle");
		l.rivalObj = rival;
		// Stage 35 builds no map, so nothing fills lavaLoc's list: Unity serializes it as an empty array.
		l.GetComponent<lavaLoc>().lavaPos = new Vector3[0];
		// The fire frenzyControl keeps (it finds "axoFire", then holds "axoFireSubmerge") plays a loop over lava.
		GameObject.Find("axoFireSubmerge").Get<soundControl>().loopVolMult = 1;
	}

	static GameObject WarpBG()
	{
		GameObject w = Prefab("warpBG", null, typeof(warpBGControl));
		w.Clip("idle", 1f);
		w.Child("MESH_warpBG");
		return w;
	}
}
