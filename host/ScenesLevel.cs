// The "level" scene: the GameController with its prefabs, the camera, Sala's prefab, the named scene objects and
// the mesh groups; LevelSetupPrefabs, Player and MeshGroups serve the other scenes that build a map.
using System;
using System.Linq;
using UnityEngine;
using static Build;

public static partial class Scenes
{
	/// <summary>
	/// Going through Add matters here: Level's first line fetches the Main-tagged object's
	/// mainControl, which exists only because MainObject runs first.
	/// </summary>
	static partial void RegisterLevels() { Add("level", Level); }

	static void Level()
	{
		// MAIN's scene type in a stage (set by mainControl.fadeFinished when coming from a menu; by the scene when play starts here).
		GameObject.FindWithTag("Main").GetComponent<mainControl>().sceneType = 0;
		LevelCamera();
		// Six scripts on one object; Handlers and FrenzyPrefabs fetch them from it later, and
		// lavaLoc has to be here for FrenzyPrefabs to set its list.
		GameObject gc = Obj("GameController", "GameController", typeof(levelControl), typeof(levelSetup), typeof(levelData),
			typeof(lavaLoc), typeof(virtualStickHandler), typeof(moveBlobHandler));
		LevelSetupPrefabs(gc.GetComponent<levelSetup>());
		LevelControlPrefabs(gc.GetComponent<levelControl>());
		Handlers(gc);
		SceneObjects();
		MeshGroups();
		// Must stay last: FrenzyPrefabs reads the player made by LevelControlPrefabs, the exit
		// bubble, jelly blob, jellyfish, coin and cake made by LevelSetupPrefabs, the lavaLoc on
		// gc, and finds axoFireSubmerge among the SceneObjects.
		FrenzyPrefabs(gc.GetComponent<levelControl>(), gc.GetComponent<levelSetup>());
	}

	// The follow camera: orthographic, looking down, screen up = north.
	public static GameObject LevelCamera()
	{
		GameObject cam = Camera(position: new Vector3(0, 15, 0));
		cam.camera.orthographic = true;
		// Orthographic size is half the view height, so 7.5 shows 15 world units from top to
		// bottom.
		cam.camera.orthographicSize = 7.5f;
		// Qualified because the unqualified Add inside Scenes resolves to Scenes.Add(string,
		// Action); Build.Add also fills camControl's null art fields.
		Build.Add(cam, typeof(camControl));
		return cam;
	}

	public static void Handlers(GameObject gc)
	{
		GameObject blob = Prefab("moveBlob", "moveBlob", typeof(moveBlobControl));
		blob.Child("middleBlob");
		// Get returns the moveBlobHandler that Obj already added to gc rather than adding a second
		// one; the same holds for virtualStickHandler below.
		gc.Get<moveBlobHandler>().moveBlobObj = blob;
		GameObject stick = Prefab("virtualStick", null, typeof(virtualStickControl));
		foreach (string c in new[] { "BONE Nub", "flare", "MESH_virtualStick" }) stick.Child(c);
		gc.Get<virtualStickHandler>().virtualStickObj = stick;
	}

	// The scene objects the level scripts find by name.
	public static void SceneObjects()
	{
		// Real scene objects, not prefabs, so lookups by name find them; FrenzyPrefabs depends on
		// axoFireSubmerge being among them.
		Obj("initialDir");
		Obj("deadDir");
		Obj("bubbleTrail");
		Obj("bubbleTrail2", null, typeof(swimSound));
		Obj("axoFire");
		Obj("axoFireSubmerge");
		Obj("darkSwirl");
		Obj("frenzyTrail");
		Obj("edgeBlock");
		foreach (string fx in new[] { "fx_textAppear", "fx_bonus2", "fx_bonus3", "fx_menuOpen", "fx_speech", "fx_lavaSplash" }) Obj(fx);
		// Both loop sounds get loopVolMult 1 through the soundControl that Obj adds.
		Obj("fx_windLoop", null, typeof(soundControl)).GetComponent<soundControl>().loopVolMult = 1;
		Obj("fx_squishLoop", null, typeof(soundControl)).GetComponent<soundControl>().loopVolMult = 1;
	}

	// The 12 groups mergeMesh.mergeTiles fills: each takes the tileSetup pieces of its id.
	public static readonly string[] meshGroups = { "meshTile", "meshPlatformEdge", "meshSpike", "meshCollider", "meshFlower1", "meshFlower2",
		"meshGrass", "meshBuilding", "meshDeadlyCollider", "meshArrow", "meshArrowCoin", "meshLavaBottom" };
	public static void MeshGroups()
	{
		// Group i gets id i + 1, so meshTile is 1 and meshLavaBottom is 12, leaving 0 for no
		// group.
		for (int i = 0; i < meshGroups.Length; i++) Obj(meshGroups[i], null, typeof(mergeMesh)).GetComponent<mergeMesh>().id = i + 1;
	}
	/// <summary>
	/// Maps a group name to the same id as MeshGroups: "meshGrass" sits at index 6 and gives 7,
	/// while a name not in the list gives -1 + 1 = 0.
	/// </summary>
	static int Group(string name) { return Array.IndexOf(meshGroups, name) + 1; }

	// A map piece merged into the named group.
	static GameObject Piece(string name, string group, string tag = null)
	{
		// Every map piece is a prefab with tileSetup, whose id picks the mergeMesh group it joins.
		GameObject p = Prefab(name, tag, typeof(tileSetup));
		p.GetComponent<tileSetup>().id = Group(group);
		return p;
	}

	static void Materials(GameObject g, int n)
	{
		// n fresh materials set as the renderer's materials; every object made by Obj or Child has
		// the MeshRenderer this relies on.
		Material[] m = new Material[n];
		for (int i = 0; i < n; i++) m[i] = new Material();
		g.renderer.materials = m;
	}

	/// <summary>
	/// Walks the slash-separated names from root, reusing a direct child of that name or creating
	/// one: "frog/MESH_frog" after frog.Child("frog") reuses frog and adds only MESH_frog. Returns
	/// the last object reached.
	/// </summary>
	static GameObject Path(GameObject root, string path)
	{
		GameObject g = root;
		foreach (string part in path.Split('/'))
		{
			Transform t = g.transform.Find(part);
			g = t ? t.gameObject : g.Child(part);
		}
		return g;
	}

	static SphereCollider Sphere(GameObject g, float radius, bool trigger)
	{
		// Get reuses a collider of type T already on g, so calling Sphere twice resizes one
		// collider instead of adding another.
		SphereCollider s = g.Collide<SphereCollider>(trigger);
		s.radius = radius;
		return s;
	}

	static BoxCollider Box(GameObject g, Vector3 size, bool trigger)
	{
		BoxCollider b = g.Collide<BoxCollider>(trigger);
		b.size = size;
		return b;
	}

	static void Clips(GameObject g, params string[] names)
	{
		// Each name becomes a 1 s clip with no events; none of them is made the default clip.
		foreach (string n in names) g.Clip(n, 1f);
	}

	// An "idle" clip that plays by itself, as a model's default clip does.
	static void Idle(GameObject g)
	{
		g.Clip("idle", 1f);
		Animation a = g.GetComponent<Animation>();
		// The clip just added is last in the list, so it becomes the default even when g already
		// has other clips.
		a.clip = a.clips[a.clips.Count - 1];
	}

	// Sala as levelControl.respawn makes her.
	public static GameObject Player(string name = "player", params Type[] more)
	{
		Type[] scripts = new Type[] { typeof(playerControl), typeof(LookAtMouse), typeof(hatHandler), typeof(frenzyControl) };
		// Passing more replaces these four scripts rather than adding to them; the checks on pc,
		// look and hatHandler below then skip whatever is absent.
		GameObject p = Prefab(name, "Player", more.Length > 0 ? more : scripts);
		// A solid 0.6 sphere with a light, heavily dragged body; Body turns gravity off and
		// FreezePositionY keeps the player at one height.
		Sphere(p, 0.6f, false);
		Rigidbody body = p.Body();
		body.mass = 0.1f;
		body.drag = 2f;
		body.constraints = RigidbodyConstraints.FreezePositionY;
		GameObject axo = p.Child("axolotl", null, typeof(soundControl));
		Clips(axo, "swim", "squirm", "pose", "bite", "burp");
		GameObject bone = axo.Child("BONE MAIN");
		Materials(bone, 3);
		bone.Child("MESH_axoLegFL");
		bone.Child("MESH_axoLegFR");
		GameObject middle = bone.Child("BONE middle");
		middle.Child("MESH_axoLegBL");
		middle.Child("MESH_axoLegBR");
		foreach (string c in new[] { "twinkle", "fx_oh", "moveDir", "lookDir", "evilBite", "fx_frenzyLoop", "frenzyWave" }) p.Child(c);
		playerControl pc = p.GetComponent<playerControl>();
		if (pc)
		{
			GameObject bubble = Prefab("bubble", null, typeof(bubbleControl));
			bubble.Child("exitBubble").Clip("idle", 1f);
			pc.bubbleObj = bubble;
			GameObject trail = Prefab("windTrail", null, typeof(windTrailControl));
			trail.Get<TrailRenderer>();
			pc.windTrailObj = trail;
			pc.shockwaveObj = Prefab("shockwave", null, typeof(particleControl));
			pc.lavaSplashObj = Prefab("lavaSplash");
			pc.collisionSparkObj = Prefab("collisionSpark");
			pc.bubbleSprayObj = Prefab("bubbleSpray");
			pc.bubbleExplodeObj = Prefab("bubbleExplode");
		}
		LookAtMouse look = p.GetComponent<LookAtMouse>();
		if (look) look.boostSprayObj = Prefab("boostSpray", null, typeof(boostSprayControl));
		// Ten fresh hat prefabs per Player call: Range(0, 10) passes 0 to 9 to Hat, giving hat0 to
		// hat9.
		if (p.GetComponent<hatHandler>()) Wear(p.GetComponent<hatHandler>(), Enumerable.Range(0, 10).Select(Hat).ToArray());
		return p;
	}

	// The ten hats a hatHandler puts on (9 the crown).
	static void Wear(hatHandler h, GameObject[] hats)
	{
		// Order matters: hats[n] has to be Hat(n), since n picks that hat's parts in hatParts;
		// index 9 is the crown.
		h.hatWoollyObj = hats[0]; h.hatCapObj = hats[1]; h.hatSantaObj = hats[2]; h.hatUshankaObj = hats[3]; h.hatTopObj = hats[4];
		h.hatBandanna = hats[5]; h.hatPirate = hats[6]; h.hatHorned = hats[7]; h.hatWizard = hats[8]; h.hatCrown = hats[9];
	}

	// Hat n with the parts hatControl looks up.
	static readonly string[][] hatParts = { new[] { "hatWoollyInner" }, new[] { "hatCapInner" }, new[] { "MESH_hatSanta" },
		new[] { "MESH_hatPorcupine" }, new[] { "MESH_topHat", "MESH_monacle" }, new[] { "BONE bMAIN" }, new[] { "hatPirateInner" },
		new[] { "hatHornedInner" }, new[] { "MESH_wizardHat" }, new[] { "MESH_hatCrown", "MESH_royalCloak" } };
	public static GameObject Hat(int n)
	{
		// n must be 0 to 9, the rows of hatParts; any other n throws at hatParts[n].
		GameObject hat = Prefab("hat" + n, "hat", typeof(hatControl));
		foreach (string part in hatParts[n]) hat.Child(part);
		hat.Clip("idle", 1f);
		return hat;
	}

	static GameObject Jellyfish(string name, Type script)
	{
		GameObject j = Prefab(name, "jellyfish", script);
		// Child comes before Path, so Path reuses this jellyfish child and adds MESH_jellyfish
		// under it.
		j.Child("jellyfish").Clip("idle", 1f);
		Path(j, "jellyfish/MESH_jellyfish");
		j.Child("jellyWave");
		j.Child("munchBubbles");
		return j;
	}

	static GameObject Coin()
	{
		GameObject coin = Prefab("coin", "coin", typeof(coinControl));
		Sphere(coin, 0.8f, true);
		coin.Child("PAR_twinkle");
		coin.GetComponent<coinControl>().coinCollectedObj = Prefab("coinCollected");
		return coin;
	}

	static GameObject HairBall()
	{
		GameObject h = Prefab("hairBall", "hairball", typeof(hairBallControl), typeof(soundControl));
		Sphere(h, 0.3f, false);
		h.Body();
		h.GetComponent<hairBallControl>().hairballPuff = Prefab("hairballPuff");
		return h;
	}

	static GameObject DeadEnemy(int type, string part, string clip)
	{
		// type is 0 to 3 as FrenzyPrefabs uses it (bumbleCat, tweet, blowBall, snapper) and names
		// the prefab deadEnemy0 to deadEnemy3; part names both the animated child and its mesh, as
		// in "bumbleCat/MESH_bumbleCat".
		GameObject d = Prefab("deadEnemy" + type, null, typeof(deadEnemyControl), typeof(soundControl));
		d.GetComponent<deadEnemyControl>().type = type;
		d.Body();
		d.Child(part).Clip(clip, 1f);
		Path(d, part + "/MESH_" + part);
		d.GetComponent<deadEnemyControl>().explodeObj = Prefab("enemyExplode");
		return d;
	}

	static GameObject Crumbler(string name, int type)
	{
		GameObject c = Prefab(name, "crumbler", typeof(crumblerControl), typeof(soundControl));
		crumblerControl cc = c.GetComponent<crumblerControl>();
		cc.type = type;
		// A kinematic body with a solid 0.8 sphere, and Idle gives the crumbler its default clip.
		c.Body().isKinematic = true;
		Sphere(c, 0.8f, false);
		Idle(c);
		c.Child("MESH_jellyBlob");
		c.Child("MESH_candleFlame");
		// The crumbler gets its own flower and grass pieces, separate prefabs from levelSetup's
		// same-named ones but in the same mesh groups.
		cc.flowerPink1Obj = Piece("flowerPink1", "meshFlower1");
		cc.flowerPink2Obj = Piece("flowerPink2", "meshFlower2");
		cc.grassSway1Obj = Piece("grassSway1", "meshGrass");
		cc.crumbleObj = Prefab("crumble", null, typeof(particleControl));
		cc.explodeSpray = Prefab("explodeSpray");
		return c;
	}

	// Every prefab levelSetup places ("level", "race", "cut scene", "credits").
	public static void LevelSetupPrefabs(levelSetup s)
	{
		s.tileObj = Piece("tile", "meshTile");
		// Only the plain tile goes on layer 9, with a solid 0.4 box.
		s.tileObj.layer = 9;
		Box(s.tileObj, new Vector3(0.4f, 0.4f, 0.4f), false);
		s.tileCurvedObj = Piece("tileCurved", "meshTile");
		s.tileCurvedOuterObj = Piece("tileCurvedOuter", "meshTile");
		foreach (string e in new[] { "platformEdgeCurved", "platformEdgeCurvedOuter", "platformEdge", "platformEdge2", "platformUnderSide", "platformBlobCeiling" })
		{
			GameObject edge = Piece(e, "meshPlatformEdge");
			// The default arm takes platformBlobCeiling, the only name not matched above.
			switch (e)
			{
				case "platformEdgeCurved": s.platformEdgeCurvedObj = edge; break;
				case "platformEdgeCurvedOuter": s.platformEdgeCurvedOuterObj = edge; break;
				case "platformEdge": s.platformEdgeObj = edge; break;
				case "platformEdge2": s.platformEdgeObj2 = edge; break;
				case "platformUnderSide": s.platformUnderSideObj = edge; break;
				default: s.platformBlobCeilingObj = edge; break;
			}
		}
		s.flowerPink1Obj = Piece("flowerPink1", "meshFlower1");
		s.flowerPink2Obj = Piece("flowerPink2", "meshFlower2");
		s.grassSway1Obj = Piece("grassSway1", "meshGrass");
		s.grassSway2Obj = Piece("grassSway2", "meshGrass");
		s.grassSwayOuter1Obj = Piece("grassSwayOuter1", "meshGrass");
		s.grassSwayOuter2Obj = Piece("grassSwayOuter2", "meshGrass");
		s.grassSwayInner1Obj = Piece("grassSwayInner1", "meshGrass");
		s.grassSwayInner2Obj = Piece("grassSwayInner2", "meshGrass");
		// The spike is split in two: a deadly-tagged trigger box of 1.25 × 3 × 0.4 merged into
		// meshDeadlyCollider, and spikeDisplay merged into meshSpike.
		s.spikeObj = Piece("spike", "meshDeadlyCollider", "deadly");
		Box(s.spikeObj, new Vector3(1.25f, 3f, 0.4f), true);
		s.spikeDisplayObj = Piece("spikeDisplay", "meshSpike");
		s.towerObj = Piece("tower", "meshBuilding");
		s.towerCOL = Piece("towerCOL", "meshCollider");
		Box(s.towerCOL, new Vector3(0.3f, 0.3f, 0.6f), false);
		s.statueObj = Prefab("statue", null, typeof(statueControl));
		s.coinRimObj = Prefab("coinRim");
		s.gardenBG1Obj = Prefab("gardenBG1", null, typeof(gardenBGControl));
		s.gardenBG2Obj = Prefab("gardenBG2", null, typeof(gardenBGControl));

		s.hangingBasketObj = Crumbler("hangingBasket", 0);
		s.jellyBlobObj = Crumbler("jellyBlob", 1);
		s.candlesObj = Crumbler("candles", 2);

		s.arrowObj = Prefab("arrow", "arrow", typeof(arrowControl));
		s.coinObj = Coin();
		s.jellyfishObj = Jellyfish("jellyfish", typeof(jellyfishControl));
		Sphere(s.jellyfishObj, 0.7f, true);
		s.jellyfishObj.Get<soundControl>();

		GameObject exit = Prefab("exitBubble", "exitBubble", typeof(exitBubbleControl));
		exit.transform.localScale = new Vector3(3.5f, 3.5f, 3.5f);
		// The box scales with the 3.5 scale set above, to 2.45 × 7 × 2.45 in world units.
		Box(exit, new Vector3(0.7f, 2f, 0.7f), true);
		exit.Child("exitBubble").Clip("idle", 1f);
		Path(exit, "exitBubble/MESH_exitBubble");
		exit.Child("swirly");
		exit.GetComponent<exitBubbleControl>().vanishSprayObj = Prefab("vanishSpray");
		GameObject popper = Prefab("partyPopper", null, typeof(partyPopperControl));
		GameObject strand = Prefab("ppStrand", null, typeof(partyPopperStrand));
		strand.Body();
		strand.Child("strandTrail").Get<TrailRenderer>();
		popper.GetComponent<partyPopperControl>().ppStrandObj = strand;
		// The popper hangs off the exit bubble, which is where FrenzyPrefabs later takes it from.
		exit.GetComponent<exitBubbleControl>().partyPopperObj = popper;
		s.exitBubbleObj = exit;

		GameObject frog = Prefab("frog", "checkPoint", typeof(frogControl));
		Box(frog, new Vector3(2.5f, 4f, 2.5f), true);
		frog.Child("frog");
		Clips(Path(frog, "frog"), "idle", "leap", "off");
		Materials(Path(frog, "frog/MESH_frog"), 2);
		// One Path call builds the five-bone tongue chain under frog and puts flagTrail at its
		// tip.
		Path(frog, "frog/BONE tongue 1/BONE tongue 2/BONE tongue 3/BONE tongue 4/BONE tongue 5/flagTrail");
		s.frogObj = frog;

		GameObject trigger = Prefab("trigger", "trigger", typeof(triggerControl));
		Box(trigger, new Vector3(2.5f, 4f, 2.5f), true);
		s.triggerObj = trigger;

		GameObject snapper = Prefab("snapper", "snapper", typeof(snapperControl), typeof(soundControl));
		Sphere(snapper, 0.7f, false);
		GameObject snapAnim = snapper.Child("snapper", null, typeof(snapperAnimControl), typeof(soundControl));
		snapAnim.Clip("wait", 1f);
		// snapEvent fires halfway through the 0.8 s attack clip; wait, added first, becomes the
		// default clip.
		snapAnim.Clip("attack", 0.8f, (0.4f, "snapEvent", 0));
		snapAnim.GetComponent<Animation>().clip = snapAnim.GetComponent<Animation>().clips[0];
		Path(snapper, "snapper/MESH_snapper");
		Path(snapper, "snapper/BONE MAIN/BONE head/snapSpray");
		s.snapperObj = snapper;

		GameObject sucker = Prefab("sucker", "sucker", typeof(suckerControl));
		Sphere(sucker, 0.8f, false);
		Clips(sucker.Child("blowBall"), "idle", "suck");
		Path(sucker, "blowBall/MESH_blowBall");
		Idle(sucker.Child("suction"));
		Path(sucker, "suction/BONE suction 1");
		s.suckerObj = sucker;

		GameObject dragon = Prefab("dragon", "dragon", typeof(dragonControl));
		Box(dragon, new Vector3(2f, 2f, 2f), false);
		dragon.Body().isKinematic = true;
		GameObject dAnim = dragon.Child("dragon", null, typeof(dragonAnimControl), typeof(soundControl));
		dAnim.Clip("sleep", 1f);
		dAnim.Clip("awaken", 1f);
		dAnim.Clip("munch", 0.6f, (0.3f, "munch", 0));
		dAnim.Clip("roll", 1f);
		Materials(Path(dragon, "dragon/MESH_croc"), 2);
		// Path creates BONE MAIN and BONE head on the first two names and reuses them on the next,
		// so the three bones nest; each gets the dragonJaw tag, dragonJawControl and a trigger
		// sphere of radius 1.
		foreach (string bone in new[] { "dragon/BONE MAIN", "dragon/BONE MAIN/BONE head", "dragon/BONE MAIN/BONE head/BONE jaw" })
		{
			GameObject jaw = Path(dragon, bone);
			jaw.tag = "dragonJaw";
			Build.Add(jaw, typeof(dragonJawControl));
			Sphere(jaw, 1f, true);
		}
		dragonControl dc = dragon.GetComponent<dragonControl>();
		dc.crashSpray = Prefab("crashSpray");
		dc.explodeSpray = Prefab("explodeSpray");
		dc.minorImpactSpray = Prefab("minorImpactSpray");
		// The dragon gets its own deadEnemy0 and TextHolder, separate from the frenzy's and
		// levelControl's.
		dc.deadBeeObj = DeadEnemy(0, "bumbleCat", "fly");
		dc.textHolderObj = TextHolder();
		s.dragonObj = dragon;

		GameObject chain = Prefab("chainBall", "chainBall", typeof(chainBallControl), typeof(soundControl));
		Sphere(chain, 0.8f, false);
		// Both swing clips call playSwingSound at 0.5 s and 1.5 s of 2 s; swing becomes the
		// default.
		chain.Clip("swing", 2f, (0.5f, "playSwingSound", 0), (1.5f, "playSwingSound", 0));
		chain.Clip("swing2", 2f, (0.5f, "playSwingSound", 0), (1.5f, "playSwingSound", 0));
		chain.GetComponent<Animation>().clip = chain.GetComponent<Animation>().clips[0];
		s.chainBallObj = chain;

		GameObject pyramid = Prefab("jellyPyramid", null, typeof(jellyPyramidControl), typeof(soundControl));
		Box(pyramid, new Vector3(0.8f, 0.8f, 0.8f), false);
		Idle(pyramid.Child("jellyPyramid"));
		Path(pyramid, "jellyPyramid/MESH_jellyPyramid");
		pyramid.GetComponent<jellyPyramidControl>().explodeSpray = Prefab("explodeSpray");
		pyramid.GetComponent<jellyPyramidControl>().crumbleObj = Prefab("crumble", null, typeof(particleControl));
		s.jellyPyramidObj = pyramid;

		GameObject lava = Prefab("lavaWave", "lavaTop", typeof(lavaControl));
		Box(lava, new Vector3(2.5f, 2f, 2.5f), false);
		Idle(lava);
		lava.Child("MESH_lavaWave");
		// The bottom is a tileSetup child with id 12, so it joins the meshLavaBottom group, while
		// the wave itself has no tileSetup.
		GameObject bottom = lava.Child("lavaBottom", "lavaBottom", typeof(tileSetup));
		bottom.GetComponent<tileSetup>().id = Group("meshLavaBottom");
		s.lavaWaveObj = lava;
		// lavaInner has no script, only the lavaTop tag, a solid box and its own lavaBottom child.
		GameObject inner = Prefab("lavaInner", "lavaTop");
		Box(inner, new Vector3(2.5f, 2f, 2.5f), false);
		GameObject innerBottom = inner.Child("lavaBottom", "lavaBottom", typeof(tileSetup));
		innerBottom.GetComponent<tileSetup>().id = Group("meshLavaBottom");
		s.lavaInnerObj = inner;
		GameObject fireball = Prefab("fireBall", "fireball", typeof(fireballControl), typeof(soundControl));
		Sphere(fireball, 0.6f, false);
		fireball.Child("fireSpray");
		fireball.GetComponent<fireballControl>().splashSpray = Prefab("splashSpray");
		s.fireBallObj = fireball;

		GameObject tweet = Prefab("tweet", "tweet", typeof(tweetControl), typeof(soundControl));
		Sphere(tweet, 0.7f, false);
		GameObject tAnim = tweet.Child("tweet", null, typeof(tweetAnimControl), typeof(soundControl));
		tAnim.Clip("tweetIdle", 1.2f, (0.2f, "chirpEvent", 0), (0.8f, "chirpEvent", 1));
		// The hop events pass 0, 2 and 1, in time order at 0.05, 0.3 and 0.5 s; tweetIdle becomes
		// the default.
		tAnim.Clip("hop", 0.6f, (0.05f, "hopEvent", 0), (0.3f, "hopEvent", 2), (0.5f, "hopEvent", 1));
		tAnim.GetComponent<Animation>().clip = tAnim.GetComponent<Animation>().clips[0];
		Path(tweet, "tweet/MESH_tweet");
		// tweet and bumbleCat each call HairBall, so each holds a separate hairball prefab.
		tweet.GetComponent<tweetControl>().hairBallObj = HairBall();
		s.tweetObj = tweet;

		GameObject cat = Prefab("bumbleCat", "enemy", typeof(flyerControl));
		Sphere(cat, 0.7f, false);
		Path(cat, "bumbleCat/MESH_bumbleCat");
		cat.GetComponent<flyerControl>().hairBallObj = HairBall();
		s.bumbleCatObj = cat;

		GameObject mill = Prefab("windMill", null, typeof(windMillControl));
		mill.Child("MESH_windmill");
		s.windMillObj = mill;

		GameObject tree = Prefab("tree", "tree", typeof(treeControl));
		tree.Child("tree").Clip("idle", 1f);
		Path(tree, "tree/MESH_tree");
		s.treeObj = tree;

		GameObject spring = Prefab("springBlob", "springBlob", typeof(springBlobControl));
		// Path creates each holder before its child; springSpray's emitter is then turned off.
		foreach (string c in new[] { "blobMeshHolder/blobMesh", "springSpray", "eyeHolder/eye" }) Path(spring, c);
		Path(spring, "springSpray").particleEmitter.emit = false;
		s.springBlobObj = spring;

		GameObject flower = Prefab("windFlower", null, typeof(windFlowerControl));
		Materials(Path(flower, "windFlower/MESH_windFlower"), 2);
		GameObject tube = Prefab("windTube", null, typeof(windTubeControl));
		GameObject tubeMesh = tube.Child("windTubeMesh", "windTube");
		// The box center sits 0.2 forward, so with size 0.4 it spans 0 to 0.4 on local z instead
		// of -0.2 to 0.2.
		Box(tubeMesh, new Vector3(0.6f, 0.6f, 0.4f), true).center = new Vector3(0, 0, 0.2f);
		tube.Child("windTubeEdge");
		flower.GetComponent<windFlowerControl>().windTubeObj = tube;
		s.windFlowerObj = flower;

		GameObject cake = Prefab("cake", "cake", typeof(cakeControl), typeof(soundControl));
		Sphere(cake, 1f, true);
		cake.Clip("idle", 1f);
		foreach (string c in new[] { "cakeWave", "MESH_cake", "munchBubbles" }) cake.Child(c);
		s.cakeObj = cake;

		s.godObj = God();

		s.skyObj = Prefab("sky", "sky", typeof(skyControl));
		// Four distinct new textures rather than the one shared blank, so the array holds four
		// different objects.
		s.arrowTex = new Texture[] { new Texture(), new Texture(), new Texture(), new Texture() };
	}

	// levelControl's HUD, texts, menus and effects.
	static void LevelControlPrefabs(levelControl l)
	{
		// Player() with no extra types gets the full script set, so frenzyControl is there for
		// FrenzyPrefabs.
		l.playerObj = Player();
		l.textHolderObj = TextHolder();
		l.parGo = Prefab("parGo");
		l.playerExplodeObj = Prefab("playerExplode");
		l.enemyExplodeObj = Prefab("enemyExplode", null, typeof(soundControl));
		l.shockwaveObj = Prefab("shockwave", null, typeof(particleControl));
		l.coinObj = Coin();
		l.jellyfishIconObj = Jellyfish("jellyfishIcon", typeof(jellyfishIconControl));
		// Jellyfish tags every prefab it builds "jellyfish"; the HUD icon is set back to Untagged.
		l.jellyfishIconObj.tag = "Untagged";
		l.jellyfishHUDObj = Prefab("jellyfishHUD", "jellyfishHUD", typeof(jellyfishHUD));
		l.coinHUDObj = Prefab("coinHUD", null, typeof(coinHUDControl));
		l.coinHUDObj.Child("rim");
		l.livesObj = Prefab("lives", null, typeof(livesControl));
		l.livesObj.Child("livesCounter");
		l.livesObj.Child("livesIcon");
		GameObject timer = Prefab("timer", null, typeof(timerControl));
		timerControl t = timer.GetComponent<timerControl>();
		t.chaObj = Prefab("cha", null, typeof(textControl));
		t.medalObj = Prefab("medal", null, typeof(medalControl));
		t.splatObj = Prefab("splat", null, typeof(splatControl));
		l.timerObj = timer;
		l.targetObj = Prefab("target", "target", typeof(targetControl));
		GameObject info = Prefab("infoBox", "infoBox", typeof(infoBoxControl));
		// infoBox and menuSelect each get a separate TextHolder, as levelControl does.
		info.GetComponent<infoBoxControl>().textHolderObj = TextHolder();
		l.infoBoxObj = info;
		l.screenCoverObj = Prefab("screenCover", "screenCover", typeof(screenCoverControl));
		GameObject pause = Prefab("menuGame", "menuItem", typeof(menuGameControl));
		pause.Child("menuImg");
		l.menuGameObj = pause;
		GameObject select = Prefab("menuSelect", "menuSelect", typeof(menuSelectControl));
		select.Child("controlText");
		select.GetComponent<menuSelectControl>().textHolderObj = TextHolder();
		l.menuSelectObj = select;
		l.logoObj = Prefab("logo", "logo", typeof(oddityControl));
	}
}
