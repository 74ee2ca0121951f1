/*
 * Drives a rival axolotl through a small state machine held in stateCurrent: 0 faces the player, 1
 * flees while dropping jelly, 2 is a short cooldown after a hit, and 3 is the defeated tumble.
 * Update picks the look point, the chase speed target, the face, the sweat and arrow particles and
 * the timers. FixedUpdate turns those targets into smoothed rotation and movement through the
 * helper objects lookDir and moveDir. startChase, endChase, playerRespawn and hit switch the
 * states from outside. hit counts up to five, spawning jellyfish, then a coin, and finally the
 * cake and the defeat physics.
 */
using UnityEngine;

[System.Serializable]
public class rivalControl : MonoBehaviour {
	private bool playerExists;
	private GameObject player;
	public GameObject moveDirObj;
	private GameObject lookDir;
	public GameObject lookDirObj;
	
	private Transform animHolder;
	
	private Transform meshHolder;
	
	private GameObject sparkleSpray; 
	
	private GameObject moveDir;
	
	/// <summary>
	/// 0 is idle facing the player, 1 is the chase, 2 is the hit cooldown and 3 is defeated; Update
	/// and FixedUpdate branch on these values, and hit, startChase and endChase set them.
	/// </summary>
	public int stateCurrent;
	
	//movement vars
	private float rotSpeed;
	private Vector3 dirSpeed;
	private Vector3 moveSpeed;
	private Quaternion rotTarget;
	private Quaternion rotCurrent;
	private Vector3 lookPos;
	
	private GameObject deadDir;
	private float zRot;
	private float zRotTarget;
	private float xRot;
	private float xRotTarget;
	
	/// <summary>
	/// In state 3 the entries are shown one at a time, and screamCurrent indexes the next one to
	/// show.
	/// </summary>
	private string[] screamArray;
	private float screamCounter;
	public int screamCurrent;
	
	private GameObject lControl;
	
	private float speedTarget;
	private float speed;
	private float animSpeed;
	private float animSpeedTarget;
	
	private float hitCD;
	
	private int hits;
	
	private int jellyfishCurrent;
	/// <summary>
	/// Per-jellyfish flags read in spawnJellyFish at index jellyfishCurrent; an entry of 1 makes
	/// that jellyfish call speedChange.
	/// </summary>
	private int[] jellyScore;
	
	private Transform sweatSpray;
	private bool sweatOn;
	
	private Transform bCake;
	public GameObject cakeObj;
	public GameObject jellyObj;
	public GameObject jellyfishObj;
	
	public GameObject coinObj;
	
	public GameObject sparkleObj;
	
	//animation vars
	public Texture face0;
	public Texture face1;
	public Texture face2;
	public Texture face3;
	private float faceCounter;
	private int faceCurrent;
	
	public GameObject rivalArrowObj;
	private GameObject rivalArrow;
	
	private bool arrowOn;
	
	private float trailOffset;
	
	private float jellyCounter; 
	/// <summary>
	/// Threshold for jellyCounter, set by hit from the hit count; while it is 0 no jelly is
	/// dropped.
	/// </summary>
	private int jellyLimit;
	
	private int deathCounter;
	
	public Vector3 posInitial;
	/// <summary>
	/// Set by endChase so that the next playerRespawn(0) puts the rival back at posInitial with
	/// zero scale.
	/// </summary>
	private bool shrinkOnSpawn;
	private Transform wizardHat;
	private Transform hatMesh;
	
	public rivalControl () {
		rotSpeed = 3f;
		animSpeed = 1f;
		animSpeedTarget = 1f;
	}

	public void Awake () {
		sweatSpray = transform.Find("sweatSpray");
	
		wizardHat = transform.Find("OBJ_hatWizard");
		hatMesh = transform.Find("OBJ_hatWizard/MESH_wizardHat");

	
		deadDir = GameObject.Find("deadDir");
	
		bCake = transform.Find("cake");

		animHolder = transform.Find("axolotl");
		
		dirSpeed = Vector3.zero;
		// lookDir and moveDir are separate scene objects used as rotation helpers: lookDir smooths
		// the facing, and moveDir's forward is the travel direction read in FixedUpdate.
		lookDir = (GameObject)Instantiate(lookDirObj, Vector3.zero, new Quaternion(0, 0, 0, 0));
			
		moveDir = (GameObject)Instantiate(moveDirObj, transform.position, transform.rotation);
		
		meshHolder = transform.Find("axolotl/BONE MAIN");
		rotTarget = new Quaternion(0, 0, 0, 0);
		rotCurrent = rotTarget;
		
		rivalArrow = (GameObject)Instantiate(rivalArrowObj, transform.position, transform.rotation);
		
		lControl = GameObject.FindWithTag("GameController");
		
		screamArray = new string[15];
		screamArray[0] = "N";
		screamArray[1] = "O";
		screamArray[2] = "O";
		screamArray[3] = "O";
		screamArray[4] = "O";
		screamArray[5] = "O";
		screamArray[6] = "O";
		screamArray[7] = "O";
		screamArray[8] = "O";
		screamArray[9] = "O";
		screamArray[10] = "O";
		screamArray[11] = "O";
		screamArray[12] = "O";
		screamArray[13] = "!";
		screamArray[14] = "!";

		
		// Spawn point that playerRespawn restores after a chase ends.
		posInitial = transform.position;
		
		jellyScore = ((mainControl)GameObject.Find("MAIN").GetComponent(typeof(mainControl))).getJellyScore(35);
	}
	
	private float texOffset;
	public void Update () {
		// Scrolls the hat texture one full width every 4 s and the trail texture every 0.5 s,
		// subtracting 1 to keep each offset in range.
		texOffset += Time.deltaTime * 0.25f;
		if (texOffset > 1) texOffset -= 1;
		hatMesh.renderer.material.SetTextureOffset("_MainTex", new Vector2(texOffset, 0f));
	
		trailOffset += Time.deltaTime * 2f;
		if (trailOffset > 1) trailOffset -= 1;
		
		((TrailRenderer)meshHolder.GetComponent(typeof(TrailRenderer))).material.SetTextureOffset("_MainTex", new Vector2(-trailOffset, 0f));
	
	
		if (playerExists) {	
			
			//decide what point to face
			if (stateCurrent == 0) {
				lookPos = player.transform.position;
			}
			
			if (stateCurrent == 1) {
				//available speed changes depending on distance from player
				moveDir.transform.position = player.transform.position;
				moveDir.transform.LookAt(transform.position);
				lookPos = transform.position + (moveSpeed * 20);
				lookPos.y = 0;
				
				// Closer means faster: 5 units away gives a target speed of 10, and 15 or more
				// units gives 0.
				float targetDist = Vector3.Distance(player.transform.position, transform.position);
				speedTarget = 15 - targetDist;
				if (speedTarget < 0) speedTarget = 0;
				
				// Within 2.75 units the rival sweats and shows face 1; the sweat and arrow toggles
				// run only on a change, so emit is not rewritten every frame.
				if (targetDist <= 2.75f) {
					changeFace(1);
					if (!sweatOn) alterSweat(true);
				}
				else {
					changeFace(0);
					if (sweatOn) alterSweat(false);
				}
				
				
				//change arrow emission
				if (targetDist > 8) {
					if (!arrowOn) alterArrow(true);
				}
				else {
					if (arrowOn) alterArrow(false);
				}
				
				//generate jellyFishes
				if (jellyLimit > 0 && speed > 10) {
					jellyCounter += Time.deltaTime * 25;
					if (jellyCounter >= jellyLimit) {
						jellyCounter = 0;
						GameObject currentJellyfish = (GameObject)Instantiate(jellyObj, transform.position, transform.rotation);
						((crumblerControl)currentJellyfish.GetComponent(typeof(crumblerControl))).rivalJelly();
						
						//sparkle spray
						generateSparkle(transform.position);
						
					}
				}
			}
		}
		
		
		if (stateCurrent == 2) {
			// hitCD starts at 15 and drops by 25 per second, so the cooldown ends after 0.6 s and
			// the chase resumes.
			hitCD -= Time.deltaTime * 25;
			if (hitCD <= 0) {
				hitCD = 0;
				stateCurrent = 1;
			}
		}
		
		if (stateCurrent == 3) {
			// screamCounter gains 15 per second and fires at 1.5, so a new entry appears every 0.1
			// s and all 15 take 1.5 s. deathCounter counts frames and flashes the screen on the
			// sixth frame of state 3 only.
			if (screamCurrent < screamArray.Length) {
				screamCounter += Time.deltaTime * 15;
				if (screamCounter >= 1.5f) {
					screamCounter = 0;
					((levelControl)lControl.GetComponent(typeof(levelControl))).createText(screamArray[screamCurrent], transform.position.x, transform.position.z, 0, 5f, 10, "middle", 36, "yellow", 1);
					screamCurrent++;
				}
			}
			deathCounter++;
			if (deathCounter == 6) ((levelControl)lControl.GetComponent(typeof(levelControl))).screenFlash(0);
		}
		
	
		// Animation speed is a quarter of the movement speed, clamped to 0.75..3; speed 8 gives 2.
		// It eases toward that target rather than jumping, and the hat plays at no more than 2.2.
		animSpeedTarget = speed * 0.25f;
		if (animSpeedTarget > 3) animSpeedTarget = 3;
		if (animSpeedTarget < 0.75f) animSpeedTarget = 0.75f;
		animSpeed += (animSpeedTarget - animSpeed) * (Time.deltaTime * 4.5f);
		
		float hatAnimSpeed = animSpeed;
		if (hatAnimSpeed > 2.2f) hatAnimSpeed = 2.2f;
		wizardHat.animation["idle"].speed = hatAnimSpeed;
		
		if (animHolder) animHolder.animation["swim"].speed = animSpeed;
		
		// A positive faceCounter counts down by 10 per second and restores face 0 when it runs
		// out.
		if (faceCounter > 0) {
			faceCounter -= Time.deltaTime * 10;
			if (faceCounter <= 0) {
				faceCounter = 0;
				changeFace(0);
			}
		}		
		
		// Eases the scale back to 1 at a rate of 5 per second, which regrows the rival from the
		// zero scale set by playerRespawn.
		transform.localScale += (new Vector3(1, 1, 1) - transform.localScale) * (Time.deltaTime * 5);
	}
	
	private void alterSweat(bool com) {
		sweatOn = com;
		((ParticleEmitter)sweatSpray.GetComponent(typeof(ParticleEmitter))).emit = com;
	}
	
	private void alterArrow(bool com) {
		arrowOn = com;
		((ParticleEmitter)rivalArrow.GetComponent(typeof(ParticleEmitter))).emit = com;
	}
	
	/// <summary>
	/// Swaps the face texture only when the index changes; 0..3 map to face0..face3, and any other
	/// index assigns a null texture while still being recorded.
	/// </summary>
	public void changeFace(int com) {
	
		if (faceCurrent != com) {
			Texture faceToSet = null;
			if (com == 0) faceToSet = face0;
			if (com == 1) faceToSet = face1;
			if (com == 2) faceToSet = face2;
			if (com == 3) faceToSet = face3;
			faceCurrent = com;
			meshHolder.renderer.material.mainTexture = faceToSet;
		}
	}
	
	public void FixedUpdate () {
		//looking
		rotTarget = Quaternion.LookRotation(lookPos - transform.position);
		lookDir.transform.rotation = Quaternion.Slerp(lookDir.transform.rotation, rotTarget, Time.deltaTime * 2);
		
		rotCurrent = Quaternion.Slerp(rotCurrent, lookDir.transform.rotation, rotSpeed * Time.deltaTime);
			
		if (stateCurrent < 3) {  
			transform.rotation = rotCurrent;
			
			
			// Rolls the body 90 degrees toward the side the look point lies on (negative when it
			// is at a lower x) with a fixed -40 pitch. Both ease at 2 per second and overwrite the
			// x and z of the rotation just set.
			if (lookPos.x < transform.position.x) {
				zRotTarget = -90f;
				xRotTarget = -40f;
			}
			else {
				zRotTarget = 90f;
				xRotTarget = -40f;
			}
			zRot += (zRotTarget - zRot) * (Time.deltaTime * 2);
			xRot += (xRotTarget - xRot) * (Time.deltaTime * 2);
			transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, zRot);
			transform.localEulerAngles = new Vector3(xRot, transform.localEulerAngles.y, transform.localEulerAngles.z);
			
			//moving
			speed += (speedTarget - speed) * (Time.deltaTime * 4f);
			
	
			dirSpeed += (moveDir.transform.forward - dirSpeed) * (Time.deltaTime * 0.74f);
			dirSpeed.y = 0;
			moveSpeed = dirSpeed * Time.deltaTime * speed * 0.687f;
			
			transform.position += moveSpeed;
		}
		else {
			// Once defeated, deadDir spins about y in proportion to the rigidbody's x velocity,
			// and the rival slerps to match it.
			deadDir.transform.localEulerAngles = new Vector3(deadDir.transform.localEulerAngles.x, deadDir.transform.localEulerAngles.y + (Time.deltaTime * 50 * rigidbody.velocity.x), deadDir.transform.localEulerAngles.z);
			transform.rotation = Quaternion.Slerp(transform.rotation, deadDir.transform.rotation, Time.deltaTime * 3.5f);
		
		}
		
		if (playerExists) {
		
			// The arrow goes to the camera's x and z at height 5 and aims at the rival on that
			// plane. It is then pushed 1.85 units along the rival's own forward.
			rivalArrow.transform.position = GameObject.FindWithTag("MainCamera").transform.position;
			rivalArrow.transform.position = new Vector3(rivalArrow.transform.position.x, 5, rivalArrow.transform.position.z);

		
			Vector3 lPos = transform.position;
			lPos.y = rivalArrow.transform.position.y;
			rivalArrow.transform.LookAt(lPos);
			rivalArrow.transform.position += transform.forward * 1.85f;
		}
	}
		
	
	
	/// <summary>
	/// Spawns the sparkle effect on the ground plane below the given point; the instance is not
	/// kept.
	/// </summary>
	private void generateSparkle(Vector3 sparklePos) {
		sparklePos.y = 0;
		Quaternion noRot = new Quaternion(0, 0, 0, 0);
		GameObject currentSparkle = (GameObject)Instantiate(sparkleObj, sparklePos, noRot);
	}
	
	/// <summary>
	/// Each hit stops the chase for the 0.6 s cooldown and multiplies the current speed by 5.5.
	/// This burst then decays toward the zero target, and the effects grow with the running hit
	/// count.
	/// </summary>
	public void hit() {
		speedTarget = 0;
		stateCurrent = 2;
		hitCD = 15;
		
		alterSweat(false);
		
		hits++;
		
		speed *= 5.5f;
		generateSparkle(transform.position);
		
		
		
		//sfx
		if (animHolder) animHolder.audio.Play();
			
		
		// Hits one to three each release two jellyfish, so IDs 0 to 5 index jellyScore.
		if (hits >= 1 && hits <= 3) {
			spawnJellyFish(0);
			spawnJellyFish(1);
		}
		// The fourth hit drops a coin only while slot 35 of mainControl's coins is still zero; the
		// coin is launched along the player's facing at speed 35.
		if (hits == 4 && ((mainControl)GameObject.Find("MAIN").GetComponent(typeof(mainControl))).coins[35] == 0) {
			GameObject currentCoin = (GameObject)Instantiate(coinObj, transform.position, transform.rotation);
			((coinControl)currentCoin.GetComponent(typeof(coinControl))).setType(0, 0);
			((coinControl)currentCoin.GetComponent(typeof(coinControl))).setSpeed(player.transform.forward * 35f);
		}
		((levelControl)lControl.GetComponent(typeof(levelControl))).screenFlash(2);
		((levelControl)lControl.GetComponent(typeof(levelControl))).setFreeze(9);
		
		changeFace(3);
		
		
		// Each of the first four hits lowers jellyLimit, so drops come faster. The fifth hit
		// leaves it alone, because state 3 no longer runs the chase branch.
		if (hits == 1) jellyLimit = 170;
		if (hits == 2) jellyLimit = 130;
		if (hits == 3) jellyLimit = 100;
		if (hits == 4) jellyLimit = 80;
		
		
		if (hits == 5) {
		
			// The fifth hit hands the rival to physics: a light rigidbody locked in y is pushed by
			// 15 times the player's velocity and the collider is disabled. The carried cake mesh
			// is then hidden and replaced by a loose copy that follows the player.
			gameObject.AddComponent(typeof(Rigidbody));
			
			rigidbody.mass = 0.2f;
			rigidbody.drag = 0.6f;
			rigidbody.angularDrag = 0.6f;
			rigidbody.useGravity = true;
			rigidbody.constraints = RigidbodyConstraints.FreezePositionY;
			
			Vector3 addForce = player.rigidbody.velocity * 15;
			addForce.y = 0;
			rigidbody.AddForce(addForce);
			
			collider.enabled = false;
			
			stateCurrent = 3;
			
			changeFace(2);
			
			((frenzyControl)GameObject.FindWithTag("Player").GetComponent(typeof(frenzyControl))).timerActive = false;
			((frenzyControl)GameObject.FindWithTag("Player").GetComponent(typeof(frenzyControl))).rivalDefeated();
			
			bCake.transform.Find("MESH_cake").renderer.enabled = false;
			GameObject currentCake = (GameObject)Instantiate(cakeObj, bCake.transform.position, bCake.transform.rotation);
			((cakeControl)currentCake.GetComponent(typeof(cakeControl))).followPlayer = true;
			
			((levelControl)lControl.GetComponent(typeof(levelControl))).setFreeze(13);
		}
	}
		
	/// <summary>
	/// Launches one jellyfish along the player's facing turned +6 degrees about y at speed 28 (com
	/// 0), or -6 degrees at speed 42 (com 1); any other value launches it at zero speed. A
	/// temporary moveDir copy supplies the turned forward and is then destroyed.
	/// </summary>
	private void spawnJellyFish(int com) {
		GameObject currentJellyfish = (GameObject)Instantiate(jellyfishObj, transform.position, player.transform.rotation);
		((jellyfishControl)currentJellyfish.GetComponent(typeof(jellyfishControl))).ID = jellyfishCurrent;
		
		GameObject checkDir = (GameObject)Instantiate(moveDirObj, transform.position, player.transform.rotation);
		Vector3 jellySpeed = new Vector3();
		
		if (com == 0) {
			checkDir.transform.localEulerAngles = new Vector3(checkDir.transform.localEulerAngles.x, checkDir.transform.localEulerAngles.y + 6, checkDir.transform.localEulerAngles.z);
			
			jellySpeed = checkDir.transform.forward * 28f;
		
		}
		if (com == 1) {
			checkDir.transform.localEulerAngles = new Vector3(checkDir.transform.localEulerAngles.x, checkDir.transform.localEulerAngles.y - 6, checkDir.transform.localEulerAngles.z);
			jellySpeed = checkDir.transform.forward * 42f;
		}
		((jellyfishControl)currentJellyfish.GetComponent(typeof(jellyfishControl))).setSpeed(jellySpeed);
		if (jellyScore[jellyfishCurrent] == 1) ((jellyfishControl)currentJellyfish.GetComponent(typeof(jellyfishControl))).speedChange();
		jellyfishCurrent++;
		Destroy(checkDir);
	
	}
	
	/// <summary>
	/// Starts fleeing from rest; speed builds only as the player comes closer.
	/// </summary>
	public void startChase() {
		stateCurrent = 1;
		speedTarget = 0;
		
	}
	
	/// <summary>
	/// Returns to idle and clears every per-chase counter, including the hit count, so a new chase
	/// replays the jelly sequence from the first hit.
	/// </summary>
	public void endChase() {
		stateCurrent = 0;
		speedTarget = 0;
		
		faceCounter = 0;
		changeFace(0);
		
		alterArrow(false);
		alterSweat(false);
		
		jellyfishCurrent = 0;
		jellyLimit = 0;
		jellyCounter = 0;
		
		hits = 0;
		
		shrinkOnSpawn = true;
	}
	
	/// <summary>
	/// com 0 binds player to the object currently tagged Player. Any other value clears
	/// playerExists, which suspends the chase logic in Update and the arrow placement in
	/// FixedUpdate.
	/// </summary>
	public void playerRespawn(int com) {
		if (com == 0) {
			player = GameObject.FindWithTag("Player");
		
			playerExists = true;
						
			// After endChase, the rival returns to its spawn pose at zero scale so that Update
			// regrows it. Its helpers are realigned so the smoothing starts fresh.
			if (shrinkOnSpawn) {
				transform.localScale = Vector3.zero;
				transform.rotation = new Quaternion(0, 0, 0, 0);
				transform.position = posInitial;
				speed = 0;
								
				zRot = 0;
				zRotTarget = 0;
				xRot = 0;
				xRotTarget = 0;
				rotTarget = new Quaternion(0, 0, 0, 0);
				rotCurrent = rotTarget;
				lookDir.transform.rotation = rotTarget;
				
				moveDir.transform.rotation = rotTarget;
				moveDir.transform.position = transform.position;
				
				((levelControl)lControl.GetComponent(typeof(levelControl))).jellyfishCycle(2);
				((levelControl)lControl.GetComponent(typeof(levelControl))).coinCycle(1);
			}
			
			
		}
		else {
			playerExists = false;
		}
	}
}
