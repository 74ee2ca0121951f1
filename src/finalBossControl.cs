/*
 * Drives a boss in three modes: an in-level fight, a scripted cut-scene pose or run, and a menu
 * slide-in. In the fight, while the attached player is past x 9, Update spawns wind trails that
 * alternate in z ahead of the camera. Outside cut scenes it also spawns great-wind objects at an
 * interval that grows with distance to the player, and FixedUpdate pushes the player's rigidbody
 * toward -x. playerRespawn attaches or detaches the player. hit switches once to the defeated
 * state, after which Update counts to a flash, a white-out and a scene load. Awake must run before
 * setType, setMenu or playEvent, since they use animHolder.
 */
using UnityEngine;

public class finalBossControl : MonoBehaviour {

	private GameObject player;
	private bool playerExists = false;
	private Transform animHolder;
	private Quaternion rotTarget;
	private float windCounter = 0;
	private bool windTop = true;
	private float greatWindCounter = 0;
	private float greatWindLimit = 100;
	private bool blowing = false;
	private bool defeated = false;
	public GameObject windObj;
	public GameObject greatWindObj;
	public GameObject magicSprayObj;
	public GameObject whiteOut;
	private GameObject lControl;
	private GameObject cam;
	private int deathCounter = 0;
	private float deathCounter2 = 0;
	private Vector3 posTarget;
	private bool cutScene = false;
	private bool menu = false;

	public void Awake () {

		name = "god";
		animHolder = transform.Find("VelvetWorm");
		animHolder.animation ["idle"].speed = 0.65f;
		animHolder.animation ["pose"].speed = 0.58f;
		animHolder.animation ["run"].speed = 0.25f;
		lControl = GameObject.FindWithTag ("GameController");
		cam = GameObject.FindWithTag ("MainCamera");

		// Shifts the boss one unit toward -x and drops it to ground height y 0 before applying the
		// fixed starting pose rotation.
		Vector3 startPos = transform.position;
		startPos.x = startPos.x - 1;
		transform.position = startPos;
		startPos = transform.position;
		startPos.y = 0;
		transform.position = startPos;
		rotTarget = new Quaternion(0.3f, -0.6f, -0.6f, 0.3f);
		transform.rotation = rotTarget;
		animHolder.animation.CrossFade ("pose", 0.25f);

	}

	/// <summary>
	/// true keeps the boss in place, blending to idle and stepping 0.85 back in z; false stops the
	/// cloud particles and places it running at a fixed spot, turned 10 degrees further on y.
	/// Either way cutScene is set, which stops the great wind, flags new wind trails as cut-scene
	/// ones and stops the rotation easing in Update.
	/// </summary>
	public void setType (bool com) {
		if (com) {
			animHolder.animation.CrossFade ("idle", 0.25f);
			Vector3 idlePos = transform.position;
			idlePos.z = idlePos.z-0.85f;
			transform.position = idlePos;
		}else {

			transform.Find ("godCloud").GetComponent<ParticleEmitter>().emit = false;
			animHolder.animation.CrossFade ("run", 0.15f);
			rotTarget = new Quaternion(-0.5f, 0.1f, -0.4f, 0.8f);
			transform.rotation = rotTarget;
			transform.position = new Vector3(109.91f, 0.012f, -13.27f);
			Vector3 runAngles = transform.localEulerAngles;
			runAngles.y = runAngles.y + 10;
			transform.localEulerAngles = runAngles;
		}
		cutScene = true;
	}

	/// <summary>
	/// 0 enters menu mode, placing the boss at x 13 with a target of x 3.75. 1 retargets back to x
	/// 13 and falls through to 2, which speeds up the run animation and plays it. 1 only moves the
	/// boss if 0 has already turned menu mode on.
	/// </summary>
	public void setMenu (int com) {
		if (com == 0) {
			menu = true;
			cutScene = true;
			transform.position = new Vector3(13,-3,0.5f);
			posTarget = new Vector3(3.75f, -3, 0.5f);
		}
		if (com == 1) {
			posTarget = new Vector3(13,-3,0.5f);
			setMenu(2);
		}
		if (com == 2) {
			animHolder.animation ["run"].speed = 0.75f;
			animHolder.animation.CrossFade ("run", 0.25f);
		}
	}

	private void updateMenu () {

		// Exponential easing: each frame covers deltaTime*6.5 of the remaining gap, about 11% per
		// frame at 60 fps, so the boss slows as it nears the target.
		transform.position += (posTarget - transform.position)*(Time.deltaTime*6.5f);
		// Only the exit target (x 13) can trigger removal, once the boss is within half a unit of
		// it; the entry target 3.75 never passes this check.
		if (posTarget.x > 10)
			if (transform.position.x >= 12.5f)
				GameObject.FindWithTag ("Main").GetComponent<mainControl>().destroyObj(gameObject);
	}

	public void Update () {

		if (menu)
			updateMenu();

		if (!defeated) {

			// Blowing follows the player's x only while a player is attached; otherwise it keeps
			// its last value, such as one set by playEvent(1).
			if (playerExists) {
				if (player.transform.position.x > 9) {
					if (!blowing)
						blowing = true;
				}
				else {
					if (blowing)
						blowing = false;
				}
			}

			if (blowing) {
				// Counters here advance 25 per second, so a threshold of 4 spawns a trail every
				// 0.16 s.
				windCounter += Time.deltaTime * 25;
				if (windCounter >= 4) {
					Vector3 windPos = cam.transform.position;
					windPos.y = 0;
					windPos.x += 12.5f;
					if (windTop)
						windPos.z += 3.5f;
					else
						windPos.z -= 3.5f;
					// Ceil(Random.value*100)-50 spans -50..50, so the jitter is up to ±3.125 in z
					// on top of the ±3.5 lane offset.
					windPos.z += (Mathf.Ceil(Random.value*100)-50)*0.0625f;
					Quaternion windRot = new Quaternion(0,0,0,0);
					GameObject windGO = Instantiate (windObj, windPos, windRot) as GameObject;
					if (cutScene)
						windGO.GetComponent<windTrailControl>().cutScene = true;
					// Each trail is aimed 10 units toward -x from where it spawns.
					Vector3 windTarget = windPos;
					windTarget.x -= 10;
					windGO.GetComponent<windTrailControl>().setDir(windTarget);
					windCounter = 0;
					windTop = !windTop;
				}

				if (!cutScene) {
					float distance = Vector3.Distance (player.transform.position, transform.position);
					// For example, a player 20 units away gives a limit of 130 ticks, so a great
					// wind appears every 5.2 s.
					greatWindLimit = 100 + distance*1.5f;
					greatWindCounter += Time.deltaTime * 25;
					if (greatWindCounter >= greatWindLimit) {
						Vector3 greatWindPos = transform.position;
						greatWindPos.x += 10;
						greatWindPos.y = 5;
						Quaternion greatWindRot = new Quaternion(0,0,0,0);
						GameObject greatWindGO = Instantiate (greatWindObj, greatWindPos, greatWindRot) as GameObject;
						greatWindCounter = 0;
						animHolder.GetComponent<soundControl>().playDist();
					}
				}
			}
		}else {

			// deathCounter counts frames rather than time. It keeps rising past 28, so the
			// white-out is spawned once while the timed second counter runs; 48 ticks is about
			// 1.92 s before the cut scene loads with sceneType 10.
			deathCounter++;

			if (deathCounter == 15)
				lControl.GetComponent<levelControl>().screenFlash(0);
				
			if (deathCounter == 28) {
				Vector3 whiteOutPos = cam.transform.position;
				whiteOutPos.y = 14.5f;
				Quaternion whiteOutRot = new Quaternion(0,0,0,0);
				GameObject whiteOutInst = Instantiate (whiteOut, whiteOutPos, whiteOutRot) as GameObject;
			}
			if (deathCounter >= 28) {
				deathCounter2 += Time.deltaTime*25;
				if (deathCounter2>=48) {
					deathCounter2 = 0;
					deathCounter = 0;
					GameObject.FindWithTag ("Main").GetComponent<mainControl>().initialScene = false;
					GameObject.FindWithTag ("Main").GetComponent<mainControl>().sceneType = 10;
					Application.LoadLevel ("cut scene");
				}
			}
		}

		// Outside cut scenes the boss eases toward rotTarget; after hit, that target is the fallen
		// pose.
		if (!cutScene)
			transform.rotation = Quaternion.Slerp (transform.rotation, rotTarget, Time.deltaTime*0.55f);

	}

	public void FixedUpdate () {

		if (!defeated) {
			if (blowing) {
				if (playerExists)
					if (player.rigidbody) {
						// The force is scaled by deltaTime, which inside FixedUpdate is the fixed
						// step, so the push is steady per physics step.
						Vector3 windForce = new Vector3(-18.5f, 0, 0);
						player.rigidbody.AddForce (windForce*Time.deltaTime);
					}
			}
		}
	}

	/// <summary>
	/// 0 destroys every dead great wind; 1 only removes their colliders and leaves the objects in
	/// place.
	/// </summary>
	public void greatWindCycle (int com) {
		GameObject[] greatWinds = GameObject.FindGameObjectsWithTag ("greatWind");
		foreach (GameObject greatWind in greatWinds) {
			if (com == 0 && greatWind.GetComponent<greatWindControl>().dead == true)
				Destroy (greatWind);
			if (com == 1 && greatWind.GetComponent<greatWindControl>().dead == true)
				Destroy (greatWind.collider);
		}
	}

	/// <summary>
	/// 0 caches the Player-tagged object; any other value detaches it, resets the great-wind timer
	/// and stops the wind.
	/// </summary>
	public void playerRespawn (int com) {
		if (com == 0) {
			playerExists = true;
			player = GameObject.FindWithTag ("Player");
		}else {
			playerExists = false;
			greatWindCounter = 0;
			blowing = false;
		}
	}

	/// <summary>
	/// Runs its effects only once, because defeated is set first and removing the collider ends
	/// further contacts. It uses the cached player to turn off mouse control, and it switches
	/// Update to the death countdown.
	/// </summary>
	public void hit (Vector3 godContactPoint) {

		if (!defeated) {

			defeated = true;
			animHolder.GetComponent<soundControl>().playDist();
			Destroy (collider);
			cam.GetComponent<camControl>().shake(10);
			animHolder.animation ["pose"].speed = 1.35f;
			blowing = false;
			lControl.GetComponent<levelControl>().screenFlash(2);
			lControl.GetComponent<levelControl>().setFreeze(20);
			cam.GetComponent<camControl>().followTarget = 0;
			transform.Find ("softOne").GetComponent<softOneControl>().hide (0);
			player.GetComponent<LookAtMouse>().controlActive = false;
			transform.Find("VelvetWorm/BONE MAIN/BONE body 1/MESH eyelid left").renderer.enabled = false;
			transform.Find("VelvetWorm/BONE MAIN/BONE body 1/MESH eyelid left01").renderer.enabled = false;
			transform.Find ("godCloud").audio.Play();
			transform.Find ("godCloud").GetComponent<ParticleEmitter>().emit = false;
			rotTarget = new Quaternion(0.2f, -0.2f, -0.9f, 0.4f);
			GameObject.Find ("MAIN").GetComponent<musicControl>().fadeOutMusic();
			Quaternion hitRot = new Quaternion(0,0,0,0);
			GameObject hitGO = Instantiate (magicSprayObj, godContactPoint, hitRot) as GameObject;

		}
		
	}

	public void playEvent (int com) {
		if (com == 0)
			animHolder.animation.CrossFade ("pose", 0.25f);
		if (com == 1)
			blowing = true;
	}

}
