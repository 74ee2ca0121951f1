// The "race" scene: the GameController with raceControl, levelControl (a race), levelSetup (scene type 20) and raceData,
// the race HUD prefabs, the seven racers' prefabs by slot, Sala with playerRacer, the camera and the scene objects.
using System;
using UnityEngine;
using static Build;

public static partial class Scenes
{
	static partial void RegisterRace() { Add("race", Race); }

	// The racers' prefabs by slot (raceControl.racerSlot), as the race bars know their names.
	static readonly string[] racerNames = { "BUMBLE CAT", "RIVAL", "DRAGON", "PIN BALL", "GOLDEN WORM" };

	static void Race()
	{
		LevelCamera();
		GameObject gc = Obj("GameController", "GameController", typeof(raceControl), typeof(levelControl), typeof(levelSetup),
			typeof(raceData), typeof(lavaLoc));
		gc.GetComponent<levelControl>().isRace = 1;
		levelSetup setup = gc.GetComponent<levelSetup>();
		setup.sceneType = 20;
		LevelSetupPrefabs(setup);
		// the race gates: triggerControl.setRace scales a gate 5.6 across the course
		setup.triggerObj = Prefab("gate", "trigger", typeof(triggerControl));
		Box(setup.triggerObj, new Vector3(1f, 1f, 4f), true);
		LevelControlPrefabs(gc.GetComponent<levelControl>());
		Handlers(gc);

		raceControl race = gc.GetComponent<raceControl>();
		race.racerObj = new GameObject[racerNames.Length];
		for (int i = 0; i < racerNames.Length; i++)
		{
			GameObject r = Prefab("racer" + i, "racer", typeof(racerControl));
			r.GetComponent<racerControl>().racerID = racerNames[i];
			r.Body();
			Sphere(r, 0.6f, false);
			race.racerObj[i] = r;
		}
		GameObject line = Prefab("finishLine", "trigger", typeof(triggerControl), typeof(finishLineControl), typeof(soundControl));
		Box(line, new Vector3(5.6f, 1f, 10f), true);
		line.Child("fx_finishFirst", null, typeof(soundControl));
		race.finishLineObj = line;
		GameObject bar = Prefab("racePosBar", null, typeof(raceBarControl));
		foreach (string c in new[] { "bar", "icon", "digit" }) bar.Child(c);
		race.racePosBarObj = bar;
		race.timerObj = Prefab("raceTimer", null, typeof(raceTimerControl));
		race.timerObj.GetComponent<raceTimerControl>().chaObj = Prefab("cha", null, typeof(textControl));
		race.countDownObj = Prefab("countDown", null, typeof(countDownControl));
		race.countDownObj.GetComponent<countDownControl>().colourArray = new[] { new Color(1, 0, 0, 1), new Color(1, 1, 0, 1), new Color(0, 1, 0, 1), new Color(1, 1, 1, 0.5f) };
		race.partyPopperObj = setup.exitBubbleObj.GetComponent<exitBubbleControl>().partyPopperObj;

		GameObject sala = (GameObject)UnityEngine.Object.Instantiate(Player("player", typeof(playerControl), typeof(LookAtMouse), typeof(hatHandler),
			typeof(playerRacer)));
		sala.GetComponent<LookAtMouse>().sceneType = 20;
		sala.rigidbody.mass = 0.053f; // full steer: about 7 units a second, against the racers' 5.5 to 6.5
		SceneObjects();
		Obj("winDir");
		Obj("fx_newLap");
		MeshGroups();
	}
}
