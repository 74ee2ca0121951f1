/*
 * Plays an axolotl falling and spinning into water. Awake reads the zone, starts a squirm, shakes
 * the camera and builds the water scene below the start point, setting waterLevel from it.
 * FixedUpdate spins and drops the body along -z, keeps a collapse particle effect just above it,
 * and unlocks the zone award after a delay. After the body enters the water, FixedUpdate slows
 * everything and then calls the level exit and music. tapped switches to a spin-up state, and
 * startPartyPoppers queues three poppers that Update releases.
 */
using UnityEngine;

public class axoFallControl : MonoBehaviour {

	public Texture texFace0;
	public Texture texFace1;
	public Texture texFace2;

	public GameObject waterObj;
	public GameObject waterSheetObj;
	public GameObject splashObj;
	public GameObject waterBlockObj;
	public GameObject deadBeeObj;

	public GameObject worldCollapseObj;
	GameObject worldCollapse;

	public GameObject bubblesFullObj;
	public GameObject burpObj;

	Transform animHolder;
	Transform meshHolder;

	float animSpeed = 4.5f;
	public float fallSpeed;
	float rotSpeed = 130;

	float waterLevel = -150;
	bool underWater;

	float bitsCounter;
	int bitsState;

	float lifeCounter;
	int stateCurrent;

	float collapseSize = 27;

	float unlockCounter = 40;

	public int zone;

	public GameObject partyPopperObj;
	float ppCounter;
	int ppTotal;

	public void Awake() {
		zone = ((levelControl)GameObject.FindWithTag("GameController").GetComponent(typeof(levelControl))).zone;

		meshHolder = transform.Find("axolotl/BONE MAIN");
		animHolder = transform.Find("axolotl");
		animHolder.animation["swim"].speed = animSpeed;

		meshHolder.renderer.material.mainTexture = texFace0;
		animHolder.animation["squirm"].speed = 3;
		animHolder.animation.CrossFade("squirm", 0.1f);

		((camControl)GameObject.FindWithTag("MainCamera").GetComponent(typeof(camControl))).shake(14);

		generateWater();
	}

	void generateWater() {
		var split = 2.5f;
		int add = 10;

		var back = 25;

		// The ten water pieces sit split apart along x, from 12.5 left of the body to 10 right of
		// it, all 25 back on z.
		var width = add*split*0.5f;
		var q = new Quaternion(0, 0, 0, 0);
		var pos = Vector3.zero;
		for (var a=0; a<add; a++) {
			pos = transform.position;
			pos.z -= back;
			pos.y = 5;
			pos.x += split*a-width;
			GameObject water = (GameObject)Instantiate(waterObj, pos, q);

			((lavaControl)water.GetComponent(typeof(lavaControl))).seaChange();
		}

		var sheetPos = transform.position;
		sheetPos.z -= (back+11.95f);
		sheetPos.y = 3;
		GameObject waterSheet = (GameObject)Instantiate(waterSheetObj, sheetPos, q);
		((warpBGControl)waterSheet.GetComponent(typeof(warpBGControl))).setType(1);

		// pos still holds the last water piece, so waterLevel ends 23.8 below the start z.
		waterLevel = pos.z+1.2f;

		GameObject bubbles = (GameObject)Instantiate(bubblesFullObj, sheetPos, q);
		var bubblesPos = bubbles.transform.position;
		bubblesPos.y = -1.5f;
		bubbles.transform.position = bubblesPos;

		var pos2 = transform.position;
		pos2.z -= (back+24.75f);
		pos2.y = -5.5f;
		GameObject waterBlock = (GameObject)Instantiate(waterBlockObj, pos2, q);

		waterBlock.transform.localEulerAngles = new Vector3(270, 0, 0);
		waterBlock.transform.localScale = new Vector3(75, 130, 1);

		var pos3 = transform.position;
		pos3.z += 13;
		worldCollapse = (GameObject)Instantiate(worldCollapseObj, pos3, q);
	}

	public void FixedUpdate() {
		if (unlockCounter > 0) {
			// 40 counts at 25 per second give 1.6 s; the counter then stays at or below zero, so
			// the award unlocks once.
			unlockCounter -= Time.deltaTime*25;
			if (unlockCounter <= 0) ((mainControl)GameObject.Find("MAIN").GetComponent(typeof(mainControl))).unlockAward(zone);
		}

		var euler = transform.localEulerAngles;
		euler.z += Time.deltaTime*rotSpeed;
		transform.localEulerAngles = euler;
		var fallPos = transform.position;
		fallPos.z -= fallSpeed*Time.deltaTime;
		transform.position = fallPos;

		if (!underWater) {
			if (transform.position.z < waterLevel) {
				underWater = true;

				var splashPos = transform.position;
				splashPos.y = 2.5f;
				var q = new Quaternion(0, 0, 0, 0);
				GameObject splash = (GameObject)Instantiate(splashObj, splashPos, q);

				animHolder.animation.CrossFade("swim", 0.25f);
				meshHolder.renderer.material.mainTexture = texFace1;
			}
		}else{
			// Each value closes a fraction of its gap to 0, 50 or 0.5 per step, giving a smooth
			// slow-down once under water.
			fallSpeed += (0-fallSpeed) * (Time.deltaTime*1);
			rotSpeed += (50-rotSpeed) * (Time.deltaTime*1);
			animSpeed += (0.5f-animSpeed) * (Time.deltaTime*1.25f);
			animHolder.animation["swim"].speed = animSpeed;
			lifeCounter += Time.deltaTime*25;
			// lifeCounter reaches 45 after 1.8 s under water; moving off stateCurrent 0 makes the
			// exit and music calls run once.
			if (stateCurrent == 0 && lifeCounter >= 45) {
				((levelControl)GameObject.FindWithTag("GameController").GetComponent(typeof(levelControl))).enterExit(3);
				((musicControl)GameObject.Find("MAIN").GetComponent(typeof(musicControl))).playMusic(0);
				stateCurrent = 1;
				lifeCounter = 0;
			}

			// State 2, set by tapped, pulls the spin toward 450 degrees per second at a higher
			// rate, outpacing the pull toward 50 just above.
			if (stateCurrent == 2) {
				rotSpeed += (450-rotSpeed) * (Time.deltaTime*6.5f);
			}
		}

		var collapsePos = worldCollapse.transform.position;
		collapsePos.z = transform.position.z+8;
		worldCollapse.transform.position = collapsePos;
		if (collapseSize > 0) {
			// Emission shrinks from 27 by 16 per second, so the effect stops emitting after about
			// 1.7 s.
			collapseSize -= Time.deltaTime*16;
			((ParticleEmitter)worldCollapse.GetComponent(typeof(ParticleEmitter))).maxEmission = collapseSize;
			((ParticleEmitter)worldCollapse.GetComponent(typeof(ParticleEmitter))).minEmission = collapseSize;

			if (collapseSize <= 0) ((ParticleEmitter)worldCollapse.GetComponent(typeof(ParticleEmitter))).emit = false;
		}



		bitsCounter += Time.deltaTime*25;
		// bitsState orders two dead-bee spawns: the first 0.28 s in, the second 0.56 s later, then
		// none.
		if (bitsState == 0 && bitsCounter >= 7) {
			generateKilled(0);

			bitsCounter = 0;
			bitsState = 1;
		}

		if (bitsState == 1 && bitsCounter >= 14) {
			generateKilled(1);

			bitsCounter = 0;
			bitsState = 2;
		}
	}

	public void Update() {
		if (ppTotal > 0) {
			ppCounter += Time.deltaTime*25;
			// One popper is released every 0.5 s, and setType receives 3, 2, then 1 as ppTotal
			// counts down.
			if (ppCounter >= 12.5f) {
				ppCounter = 0;

				var q = new Quaternion(0, 0, 0, 0);
				GameObject partyPopper = (GameObject)Instantiate(partyPopperObj, transform.position, q);
				((partyPopperControl)partyPopper.GetComponent(typeof(partyPopperControl))).setType(ppTotal);
				ppTotal--;
			}
		}
	}

	void generateKilled(int com) {
		var pos = transform.position;
		var dir = new Vector3();
		var q = new Quaternion(0, 0, 0, 0);

		// Each com sets a spawn offset ahead of the body and a launch force; other values spawn at
		// the body with a zero force.
		if (com == 0) {
			pos.x -= 2;
			pos.z += 11;
			dir = new Vector3(-3, 0, -18);
		}

		if (com == 1) {
			pos.x += 1.5f;
			pos.z += 11;
			dir = new Vector3(4.5f, 0, -14);
		}

		GameObject bee = (GameObject)Instantiate(deadBeeObj, pos, q);
		((deadEnemyControl)bee.GetComponent(typeof(deadEnemyControl))).setForce(dir, false);
	}

	public void tapped() {
		meshHolder.renderer.material.mainTexture = texFace2;
		audio.Play();

		stateCurrent = 2;

		var pos = transform.position;
		pos += transform.forward*0.78f;
		pos -= transform.up*0.25f;
		GameObject burp = (GameObject)Instantiate(burpObj, pos, transform.rotation);
		// The burp copy loses its own AudioSource, and the sound comes from audio.Play above.
		Destroy((AudioSource)burp.GetComponent(typeof(AudioSource)));

		animHolder.animation["squirm"].speed = 1.25f;
		animHolder.animation.CrossFade("squirm", 0.25f);
	}

	public void startPartyPoppers() {
		ppTotal = 3;
	}


}
