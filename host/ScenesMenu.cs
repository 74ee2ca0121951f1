// "level select": menuControl and clickControl (sceneType 1) on the GameController, the menu cube, Sala, and the
// prefabs menuControl and the classes it drives instantiate.
using System;
using System.Linq;
using UnityEngine;
using static Build;

public static partial class Scenes
{
	/// <summary>
	/// The menu scene goes through Add like the others, so MAIN is built first if the game starts
	/// here.
	/// </summary>
	static partial void RegisterMenus()
	{
		Add("level select", LevelSelect);
	}

	static void LevelSelect()
	{
		GameObject cam = Camera(position: new Vector3(0, 20, 0));
		cam.camera.orthographic = true;
		cam.camera.orthographicSize = 6.5f;
		// The cube's renderer gets five fresh materials as sharedMaterials, built in one array by
		// Range(0, 5).
		Obj("menuCube", null, typeof(menuCubeControl)).renderer.sharedMaterials = Enumerable.Range(0, 5).Select(i => new Material()).ToArray();
		Obj("rotDir");
		Obj("fx_salaPoke", null, typeof(soundControl));
		foreach (string fx in new[] { "fx_unlock", "fx_chaChing", "fx_menuOpen", "fx_shatter", "fx_greatWind", "unlockExplode" }) Obj(fx);

		GameObject controller = Obj("GameController", "GameController", typeof(clickControl), typeof(menuControl));
		// sceneType 1 marks the menu for clickControl; the title scene sets 2.
		controller.GetComponent<clickControl>().sceneType = 1;
		menuControl m = controller.GetComponent<menuControl>();
		// One textHolder, cha, medal, splat and shockwave prefab each, shared below by every field
		// that takes one, unlike Level, which builds a TextHolder for each user.
		GameObject text = TextHolder(), cha = Prefab("cha", null, typeof(textControl));
		GameObject medal = Prefab("medal", null, typeof(medalControl)), splat = Prefab("splat", null, typeof(splatControl));
		GameObject shockwave = Prefab("shockwave", null, typeof(particleControl));
		m.textHolderObj = text;
		m.splatObj = splat;
		m.medalObj = medal;
		m.oddityObj = Prefab("oddity", "logo", typeof(oddityControl));
		m.twinkleObj = Prefab("twinkle");
		m.coinOutlineObj = Prefab("coinOutline");
		m.coinVanishObj = Prefab("coinVanish");
		m.hatSprayObj = Prefab("hatSpray");
		m.targetObj = Prefab("target", "target", typeof(targetControl));
		m.menuBlobObj = Blob("menuBlob", shockwave, "crown");
		m.menuRaceObj = Blob("menuRace", shockwave, "crown", "icon");
		m.confirmObj = Blob("confirm", shockwave, "crown", "confirmImg", "exitBubble");
		// Blob has just made the exitBubble child, so Find returns it and the mesh goes one level
		// below it.
		m.confirmObj.transform.Find("exitBubble").gameObject.Child("MESH_exitBubble");
		m.arrowObj = Blob("arrow", shockwave, "crown", "MESH_arrow");
		m.timerObj = Prefab("timer", null, typeof(timerControl));
		timerControl timer = m.timerObj.GetComponent<timerControl>();
		timer.chaObj = cha; timer.medalObj = medal; timer.splatObj = splat;
		m.raceTimerObj = Prefab("raceTimer", null, typeof(raceTimerControl));
		m.raceTimerObj.GetComponent<raceTimerControl>().chaObj = cha;
		m.menuSelectObj = Prefab("menuSelect", "menuSelect", typeof(menuSelectControl));
		m.menuSelectObj.Child("controlText");
		m.menuSelectObj.GetComponent<menuSelectControl>().textHolderObj = text;
		m.infoBoxObj = Prefab("infoBox", "infoBox", typeof(infoBoxControl));
		m.infoBoxObj.GetComponent<infoBoxControl>().textHolderObj = text;
		m.acObj = Prefab("ac", "achievement", typeof(acBoxControl));
		m.acObj.Child("ac icon");
		m.acObj.Child("ac box");
		m.acObj.GetComponent<acBoxControl>().textHolderObj = text;
		m.acBarObj = Prefab("acBar", "acBar", typeof(acBarControl));
		m.jellyfishObj = Prefab("jellyfishHUD", "jellyfishHUD", typeof(jellyfishHUD));
		m.jellyfishFallObj = Prefab(() => { GameObject j = Obj("jellyfishFall", null, typeof(jellyfishFallControl)); j.Child("jellyfish"); j.Body(); return j; });
		m.coinObj = Prefab("coin", "coin", typeof(coinControl));
		m.coinObj.Child("PAR_twinkle");
		m.godObj = Prefab("god", null, typeof(finalBossControl));
		m.godObj.Child("VelvetWorm");
		m.godObj.Child("godCloud");
		m.storeHandlerObj = Prefab("storeHandler", null, typeof(storeControl));
		GameObject flag = Prefab("flag", null, typeof(flagControl));
		flag.Child("flag1");
		flag.Child("flag2");
		// Six slots with only index 5 filled, by the flag prefab; slots 0 to 4 stay null.
		m.storeHandlerObj.GetComponent<storeControl>().obj = new GameObject[] { null, null, null, null, null, flag };

		// The hats: the shop shows the first nine, Sala wears any of the ten (9 the crown).
		GameObject[] hats = Enumerable.Range(0, 10).Select(Hat).ToArray();
		// menuControl takes hats 0 to 8; hat 9, the crown, goes only to the axoMenu's hatHandler
		// below, which shares these same prefab objects.
		m.hatWoollyObj = hats[0]; m.hatCapObj = hats[1]; m.hatSantaObj = hats[2]; m.hatUshankaObj = hats[3]; m.hatTopObj = hats[4];
		m.hatBandanna = hats[5]; m.hatPirate = hats[6]; m.hatHorned = hats[7]; m.hatWizard = hats[8];

		m.axoMenuObj = Prefab("axoMenu", "Player", typeof(axoMenuControl), typeof(hatHandler));
		// Child returns the new child, so this chains: axolotl under axoMenu, then BONE MAIN under
		// axolotl.
		m.axoMenuObj.Child("axolotl").Child("BONE MAIN");
		Wear(m.axoMenuObj.GetComponent<hatHandler>(), hats);
	}

	// A menu button: menuBlobControl, tag "menuBlob", its shockwave and the named children.
	static GameObject Blob(string name, GameObject shockwave, params string[] children)
	{
		// Each button is tagged menuBlob, and all of them point at the one shockwave prefab passed
		// in.
		GameObject b = Prefab(name, "menuBlob", typeof(menuBlobControl));
		b.GetComponent<menuBlobControl>().shockwaveObj = shockwave;
		foreach (string c in children) b.Child(c);
		return b;
	}
}
