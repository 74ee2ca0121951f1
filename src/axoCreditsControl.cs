/*
 * Flies an axolotl model through the credits along the heading of a separate lookDir object, which
 * trigger events turn. FixedUpdate eases speed toward lookDir's forward direction, moves the body,
 * has the camera trail it and slerps the body's rotation toward lookDir. Once the body passes
 * below waterLevel on z, it spawns a splash and notifies the creditsControl on the GameController.
 * Update keeps two bubble trails on the body and runs a random blink by swapping face textures.
 */
using UnityEngine;

public class axoCreditsControl : MonoBehaviour {

	Transform meshHolder;
	Transform animHolder;

	GameObject cam;
	Quaternion rotTarget;
	Quaternion rot;
	Vector3 camTargetPos;

	int stateCurrent;
	float stateCounter;

	Vector3 dirForce;

	GameObject lookDir;

	bool camSet;

	Vector3 speedTarget;
	Vector3 speed;

	float speedMultTarget = 2.25f;
	float speedMult = 2.25f;

	float rotTime;
	float rotMult = 0.625f;

	public GameObject splashObj;
	public float waterLevel;
	bool underWater;

	GameObject bubbleTrail;
	GameObject bubbleTrail2;

	float blinkCounter;
	float blinkLimit;

	float faceCounter;

	int faceCurrent;
	public Texture face0;
	public Texture face1;
	public Texture face2;

	public void Awake() {
		meshHolder = transform.Find("axolotl/BONE MAIN");
		animHolder = transform.Find("axolotl");
		animHolder.animation["swim"].speed = 1.5f;

		cam = GameObject.FindWithTag("MainCamera");

		transform.position = new Vector3(45, 0, -10);
		rotTarget = new Quaternion(0.2f, 0.6f, 0.7f, 0.3f);
		rot = rotTarget;

		transform.rotation = rotTarget;

		lookDir = GameObject.Find("lookDir");

		speedTarget = Vector3.zero;
		speed = Vector3.zero;

		Destroy(GameObject.Find("OBJ_bubble").audio);

		bubbleTrail = GameObject.Find("bubbleTrail");
		bubbleTrail.transform.rotation = transform.rotation;
		bubbleTrail2 = GameObject.Find("bubbleTrail2");
		bubbleTrail2.transform.rotation = transform.rotation;

		blink();
	}

	public void Update() {
		if (rotTime > 0) {
			// rotTime drops 25 per second, so the 70 set by an event holds the new heading for 2.8
			// s before lookDir swings back to 90.
			rotTime -= Time.deltaTime*25;
			if (rotTime <= 0) {
				rotTime = 0;

				var newLook = lookDir.transform.localEulerAngles;
				newLook.y = 90;
				lookDir.transform.localEulerAngles = newLook;
			}
		}

		bubbleTrail.transform.position = transform.position + transform.forward*-0.3f;
		bubbleTrail.transform.rotation = Quaternion.Slerp(bubbleTrail.transform.rotation, transform.rotation, Time.deltaTime*4.5f);

		bubbleTrail2.transform.position = bubbleTrail.transform.position;
		bubbleTrail2.transform.rotation = bubbleTrail.transform.rotation;

		var maxEmit = 7.5f;
		((ParticleEmitter)bubbleTrail.GetComponent(typeof(ParticleEmitter))).minEmission = maxEmit*0.5f;
		((ParticleEmitter)bubbleTrail.GetComponent(typeof(ParticleEmitter))).maxEmission = maxEmit*0.5f;

		((ParticleEmitter)bubbleTrail2.GetComponent(typeof(ParticleEmitter))).minEmission = maxEmit;
		((ParticleEmitter)bubbleTrail2.GetComponent(typeof(ParticleEmitter))).maxEmission = maxEmit;

		if (faceCounter > 0) {
			faceCounter -= Time.deltaTime*10;
			if (faceCounter <= 0)  {
				faceCounter = 0;
				changeFace(0);
			}
		}

		// blinkCounter rises 22 per second against a limit of 50 to 70 picked in blink, so blinks
		// come roughly every 2.3 to 3.2 s.
		blinkCounter += Time.deltaTime*22;
		if (blinkCounter >= blinkLimit) {
			blink();
		}
	}

	void blink() {
		// A blink only starts from the open face; faceCounter 1 falling 10 per second keeps face1
		// for about 0.1 s before Update restores face0.
		if (faceCurrent == 0) {
			changeFace(1);
			faceCounter = 1;
		}

		blinkCounter = 0;
		blinkLimit = Mathf.Ceil(Random.value*20)+50;
	}

	void changeFace(int com) {
		if (com != faceCurrent)  {
			Texture com2 = null;
			if (com == 0) com2 = face0;
			if (com == 1) com2 = face1;
			if (com == 2) com2 = face2;
			faceCurrent = com;
			meshHolder.renderer.material.mainTexture = com2;
		}
	}

	public void FixedUpdate() {
		speedMult += (speedMultTarget-speedMult) * (Time.deltaTime*0.75f);
		speedTarget = lookDir.transform.forward * speedMult;

		// Speed closes a fraction rotMult*deltaTime of the gap to its target each step, so a lower
		// rotMult makes turns wider.
		speed += (speedTarget-speed) * (Time.deltaTime*rotMult);
		transform.position = transform.position + speed*Time.deltaTime;

		camTargetPos = transform.position;
		camTargetPos.x += 4;
		camTargetPos.y = 15;
		camTargetPos.z -= 2;
		// Camera z is held between -16.25 and -6 whatever the body's depth.
		if (camTargetPos.z > -6) camTargetPos.z = -6;
		if (camTargetPos.z < -16.25f) camTargetPos.z = -16.25f;

		// The first step snaps the camera to its target; later steps close a fraction
		// 0.5*deltaTime of the gap.
		if (!camSet) {
			cam.transform.position = camTargetPos;
			camSet = true;
		}else{
			cam.transform.position = cam.transform.position + (camTargetPos-cam.transform.position)*(Time.deltaTime*0.5f);
		}

		rotTarget = lookDir.transform.rotation;
		rot = Quaternion.Slerp(rot, rotTarget, Time.deltaTime*0.35f);
		// rot keeps the smoothed heading without the fixed z +90 and x -33 offsets below, so the
		// offsets are reapplied each step rather than piling up.
		transform.rotation = rot;
		var euler = transform.localEulerAngles;
		euler.z += 90;
		transform.localEulerAngles = euler;
		euler = transform.localEulerAngles;
		euler.x -= 33;
		transform.localEulerAngles = euler;

		// underWater latches, so the splash, the turn to 180 and the splash call happen once.
		if (!underWater) {
			if (transform.position.z < waterLevel) {
				underWater = true;

				var splashPos = transform.position;
				splashPos.y = 2.5f;
				var s = new Quaternion(0, 0, 0, 0);
				GameObject splash = (GameObject)Instantiate(splashObj, splashPos, s);

				var newLook = lookDir.transform.localEulerAngles;
				newLook.y = 180;
				lookDir.transform.localEulerAngles = newLook;

				((creditsControl)GameObject.FindWithTag("GameController").GetComponent(typeof(creditsControl))).splash();
			}
		}

	}

	public void OnTriggerEnter(Collider col) {
		// Each trigger fires once: its id picks the event and the trigger object is destroyed.
		if (col.gameObject.tag == "trigger") {
			newEvent(((triggerControl)col.gameObject.GetComponent(typeof(triggerControl))).id);
			Destroy(col.gameObject);
		}
	}

	public void newEvent(int com) {
		// Events 0 to 2 set a new heading and start the rotTime countdown; event 3 raises the
		// speed target to 7.25, slows the easing, and clears rotTime so its 170 heading is kept.
		if (com == 0) {
			var newLook = lookDir.transform.localEulerAngles;
			newLook.y = 28;
			lookDir.transform.localEulerAngles = newLook;
			rotTime = 70;
		}

		if (com == 1) {
			var newLook = lookDir.transform.localEulerAngles;
			newLook.y = 126;
			lookDir.transform.localEulerAngles = newLook;
			rotTime = 70;
		}

		if (com == 2) {
			var newLook = lookDir.transform.localEulerAngles;
			newLook.y = 65;
			lookDir.transform.localEulerAngles = newLook;
			rotTime = 70;
		}

		if (com == 3) {
			speedMultTarget = 7.25f;
			rotMult = 0.29f;

			var newLook = lookDir.transform.localEulerAngles;
			newLook.y = 170;
			lookDir.transform.localEulerAngles = newLook;
			rotTime = 0;
		}

	}
}
