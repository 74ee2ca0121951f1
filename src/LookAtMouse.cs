/*
 * Turns mouse or touch input into steering, tap handling and body rotation for a physics-driven
 * player. Each Update counts four startup frames, eases the spin roll, then runs updateTouch.
 * updateTouch casts the pointer ray onto a level plane through the player. On a new press it
 * passes the hit point to the info box, menu, logo and level objects; while the press is held it
 * turns the point into a heading, a speedScale and a tilt. FixedUpdate pushes the rigidbody along
 * dirSpeed, while the body's rotation follows lookDir or a pose picked by
 * playerControl.deathState.
 */
using UnityEngine;

[System.Serializable]
public class LookAtMouse : MonoBehaviour {
	
	private float speed = 1.8f;
	private Quaternion targetRotation;
	private Quaternion targetFacing;
	/// <summary>
	/// Base turn rate of the body toward lookDir; updateTouch multiplies it by speedScale, so a
	/// slow player also turns slowly.
	/// </summary>
	private float rotationSpeed = 2.0f;

	private GameObject lControl;
	private GameObject menuGame;

	public GameObject boostSprayObj;

	private Transform moveDir;
	private Transform lookDir;
	private GameObject deadDir;

	private float moveSpeed = 37;
	/// <summary>
	/// Eased roll added to lookDir's z angle, driven by the sideways part of dirSpeed.
	/// </summary>
	private float rotZOffset;

	/// <summary>
	/// spinOffset chases spinOffsetTarget in Update and is added to the body's z angle. Each
	/// startSpin raises the target by 360, so calls made before the roll settles stack up.
	/// </summary>
	private float spinOffset;
	private float spinOffsetTarget;
	private bool spinning;

	private Quaternion rot;
	private Vector3 dirSpeed;

	/// <summary>
	/// Set by setFireButton from the button size, e.g. fSize 50 gives a radius of 30.
	/// </summary>
	private int fbRadius;
	private Vector2 fbPos_1;
	private Vector2 fbPos_2;

	private int isMobile;
	private bool alive;
	private int life;

	private int printCounter;

	private int deathSpinCounter;
	private GameObject initialDir;
	private float speedScale;
	public int spinDir;

	private bool clicked;
	/// <summary>
	/// 0 ignores taps on the player. Any positive value lets one tap closer than tapPlayerDist on
	/// the x/z plane call enterExit(1). 2 accepts a tap anywhere. The value drops to 0 once it
	/// fires.
	/// </summary>
	public int tapPlayer;
	private float tapPlayerDist = 100.0f;
	
	public bool axoFalling;
	
	public bool controlActive;
	
	public int sceneType;
	
	private int controlType;
	
	public virtual void  Awake () {
		lControl = GameObject.FindWithTag("GameController");
		
		GameObject gameMainObj = GameObject.FindWithTag("Main");
		isMobile = gameMainObj.GetComponent<mainControl>().isMobile;
		controlType = gameMainObj.GetComponent<mainControl>().controlType;
		
		// Overwrites the value just read from mainControl, so updateTouch takes the mouse branch.
		isMobile = 0;//dud
	}
	
	public virtual void  Start () {
		moveDir = transform.Find("moveDir");
		lookDir = transform.Find("lookDir");
		deadDir = GameObject.Find("deadDir");
		dirSpeed = Vector3.zero;
		initialDir = GameObject.Find("initialDir");
		rot = initialDir.transform.rotation;
		transform.rotation = rot;
		targetRotation = transform.rotation;
		targetFacing = targetRotation;
	}

	public virtual void  setFireButton ( Vector2 fPos_1  ,   Vector2 fPos_2  ,   int fSize  ) {
		fbRadius = (int)Mathf.Round(fSize * 0.6f);
		fbPos_1 = fPos_1;
		fbPos_2 = fPos_2;
	}

	public virtual void  Update () {
		// life counts the first four Updates. Only on the fourth is alive set and menuGame looked
		// up, so input is ignored until then. The spin easing below moves a fraction deltaTime*2.5
		// of the gap each frame: at 0.02 s and a 360 gap, that is 18 degrees.
		if ( life < 4 ) {
			life++;
			
			if ( life == 4 ) {
				alive = true;
				menuGame = GameObject.FindWithTag("menuItem");
			}
		}
		
		//Spinning
		spinOffset += (spinOffsetTarget - spinOffset) * (Time.deltaTime * 2.5f);

		//Get touch input
		if ( alive ) updateTouch();
	}
	
	public virtual void  updateTouch () {
		//universal
		Plane playerPlane =  new Plane(Vector3.up, transform.position);
		float dist;
		// Set when a pointer is down this frame; together with controlActive and alive it enables
		// steering below.
		bool reset = false;
		
		//set vars
		Ray rayFinger = new Ray();
		int com;
		
		//mobile
		if ( isMobile > 0) {
			bool touchedMaze = false;
			Vector2 tPosition = new Vector2();
			
			// Only touches in the Began phase send taps. rayFinger is rebuilt for every touch, so
			// steering below uses the last touch's ray.
			Touch[] tArray = Input.touches;
			for (int i = 0, len = tArray.Length; i < len; i ++) {
				//VARS
				bool hitWall = false;
				tPosition = tArray[i].position;
				rayFinger = Camera.main.ScreenPointToRay(tPosition);
				
				//TOUCH BEGIN, info clicks
				if ( tArray[i].phase == TouchPhase.Began ) {
					//GLOBAL INFO CLICKY
					if ( playerPlane.Raycast(rayFinger, out dist) ) {
						Vector3 clickPoint = rayFinger.GetPoint(dist);
						
						// In sceneTypes 0, 1 and 20 taps also go to menuGameControl. In 20, each
						// tap also calls readyBoost while raceControl.boostNow is set.
						if ( sceneType == 0 || sceneType == 1 || sceneType == 20 ) {
							com = menuGame.GetComponent<menuGameControl>().clicked(clickPoint);
							if ( sceneType == 20 && lControl.GetComponent<raceControl>().boostNow ) lControl.GetComponent<raceControl>().readyBoost();
						}
						
						touchInfoBox(clickPoint);
						menuSelectCycle(clickPoint);
						
						if ( tapPlayer > 0 ) {
							//check dist
							float pointDist = getPlayerDist(clickPoint.x, clickPoint.z);
							// getPlayerDist measures only x and z, so the height of the click
							// point does not matter.
							if ( pointDist < tapPlayerDist || tapPlayer == 2 ) {
								tapPlayer = 0;
								lControl.GetComponent<levelControl>().enterExit(1);
							}
						}
					}
				}
				
				if ( hitWall == false ) touchedMaze = true;
				else if ( controlActive ) GetComponent<playerControl>().updateInput(Vector3.zero);
			}
			
			if ( touchedMaze ) reset = true;
			else {
				//reset
				if (  controlActive ) GetComponent<playerControl>().updateInput(Vector3.zero);
				
				//reset movement blob
				vsEvent(0);
			}
			
		}
		//Windows
		else {
			// Mouse path, active while the Fire2 button is held.
			rayFinger = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			
			if ( Input.GetButton("Fire2")) {
				reset = true;
				// clicked latches, so the tap handlers run once per press while steering runs
				// every held frame.
				if ( clicked == false ) {
					clicked = true;
					//info clicky
					if ( playerPlane.Raycast(rayFinger, out dist)) {
						Vector3 clickPoint = rayFinger.GetPoint(dist);
						
						touchInfoBox(clickPoint);
						menuSelectCycle(clickPoint);
						
						if ( sceneType == 0 || sceneType == 1 || sceneType == 20 ) {
							com = menuGame.GetComponent<menuGameControl>().clicked(clickPoint);
							if ( sceneType == 20 && lControl.GetComponent<raceControl>().boostNow ) lControl.GetComponent<raceControl>().readyBoost();
						}
						
						if ( tapPlayer > 0 ) {
							//check dist
							float pointDist = getPlayerDist(clickPoint.x, clickPoint.z);
							if ( pointDist < tapPlayerDist || tapPlayer == 2 ) {
								tapPlayer = 0;
								lControl.GetComponent<levelControl>().enterExit(1);
							}
						}
						
						// Logo objects are only told about clicks on this path.
						touchLogo(clickPoint);
						
					}
				}
			}
			else {
				// On release, movement input is cleared unless the player is falling, and the
				// latch and virtual stick are reset.
				if ( axoFalling == false ) GetComponent<playerControl>().updateInput(Vector3.zero);
				
				if ( clicked ) clicked = false;
				vsEvent(0);
			}
		}
		
		//Player mechanics
		if ( reset && (controlActive && alive ) ) {
			
			
			if ( playerPlane.Raycast(rayFinger, out dist) ) {
				Vector3 destination = new Vector3();
				
				//go to direct point
				if ( controlType == 0 ) {
					// controlType 0 steers toward the point under the pointer, with speed set by
					// its distance.
					destination = rayFinger.GetPoint(dist);
					
					float xx = destination.x;
					float yy = destination.z;
					
					float xDist2 = transform.position.x - xx;
					float zDist2 = transform.position.z - yy;
					float distTotal = Mathf.Sqrt((xDist2 * xDist2) + (zDist2 * zDist2));
				
					// Example: a point 1 unit away gives 0.45. At 3 units, 1.35 is capped to 1. At
					// 0.05 units, 0.0225 is raised to 0.05.
					speedScale = distTotal * 0.45f;
					if ( speedScale < 0.05f ) speedScale = 0.05f;
					if ( speedScale > 1 ) speedScale = 1;
					
					//Blob movement
					lControl.GetComponent<moveBlobHandler>().moveBlobCycle(0, destination, speedScale);
				}
				//go with preset vector
				if ( controlType == 1 ) {
					// controlType 1 takes a direction and speedScale from the virtual stick and
					// aims 2.6 times that vector ahead of the player.
					Vector3 vector = lControl.GetComponent<virtualStickHandler>().touch(rayFinger.GetPoint(dist));
					
					destination = transform.position + (vector * 2.6f);
					speedScale = lControl.GetComponent<virtualStickHandler>().speedScale;
				}
				
				Vector3 normalDest = destination;

				// Skipped when the destination is the player's own position, so the previous
				// heading is kept.
				if (normalDest != transform.position ) targetRotation = Quaternion.LookRotation(normalDest - transform.position);//control
				
				// moveDir takes the heading before the destination's height is changed. The height
				// is then set to 19 - 15*speedScale (18.25 at 0.05, 4 at 1), and the tilted
				// rotation goes only to lookDir. dirSpeed is moveDir's forward direction times
				// speedScale.
				moveDir.rotation = targetRotation;
				//Calculate tilt
				normalDest.y = ((speedScale * -15) + 19);
				
				//EXCESSIVLEY FILTH
				targetRotation = Quaternion.LookRotation(normalDest - transform.position);

				//velocity control
				dirSpeed = moveDir.transform.forward * speedScale;
				
				GetComponent<playerControl>().updateInput(dirSpeed);
			
				//Rotate moving tilt
				lookDir.transform.rotation = targetRotation;
				
				// Example: dirSpeed.x of 0.5 targets a roll of 40; rotZOffset moves a fraction
				// deltaTime*4 of the way each frame.
				float rotZTarget = dirSpeed.x * 80;
				rotZOffset += (rotZTarget - rotZOffset) * (Time.deltaTime * 4.0f);
				float tiltMod = lookDir.transform.localEulerAngles.z + rotZOffset;

				Vector3 tSet01 = lookDir.transform.localEulerAngles;
				tSet01.z = tiltMod;
				lookDir.transform.localEulerAngles = tSet01;
				
			}
		}
		else {
			// With no steering, speedScale decays toward 0 by a fraction deltaTime*2 per frame.
			// This slows the body's turn and, through FixedUpdate, the push. dirSpeed keeps its
			// last value.
			speedScale += (0 - speedScale) * (Time.deltaTime * 2);
			vsEvent(0);//reset

		}

		//Rotation for body
		float rotModX;
		Vector3 tSet02;
		
		if ( axoFalling == false ) {
			
			// Normal play: rot slerps toward lookDir at rotationSpeed*speedScale. It is written
			// back each frame before the spin roll is added, so the roll does not build up.
			if ( GetComponent<playerControl>().deathState == 0 ) {
				//Move to a rotation
				rot = Quaternion.Slerp(rot, lookDir.transform.rotation, rotationSpeed * Time.deltaTime * speedScale);
				transform.rotation = rot;
				
				//Spinning rotation
				rotModX = transform.localEulerAngles.z + spinOffset;
				tSet02 = transform.localEulerAngles;
				tSet02.z = rotModX;
				transform.localEulerAngles = tSet02;
			}
			//rBlob falls to doom
			if ( GetComponent<playerControl>().deathState == 1 ) {
				// While falling, deadDir's yaw turns in step with the rigidbody's x velocity, and
				// the body slerps toward it.
				if ( rigidbody ) {
					float dirY = deadDir.transform.localEulerAngles.y + Time.deltaTime * 50 * rigidbody.velocity.x;
					Vector3 tSet03 = deadDir.transform.localEulerAngles;
					tSet03.y = dirY;
					deadDir.transform.localEulerAngles = tSet03;
				}
				
				transform.rotation = Quaternion.Slerp(transform.rotation, deadDir.transform.rotation, Time.deltaTime * 3.5f);
			}
			//Reset after death
			if ( GetComponent<playerControl>().deathState >= 5 && GetComponent<playerControl>().deathState < 10 ) {
				// States 5 to 9 ease the body back to initialDir while spinning initialDir by
				// spinDir*70 degrees per second.
				transform.rotation = Quaternion.Slerp(transform.rotation, initialDir.transform.rotation, Time.deltaTime * 2);
				
				rotModX = initialDir.transform.localEulerAngles.z + spinDir * Time.deltaTime * 70;
				Vector3 tSet04 = initialDir.transform.localEulerAngles;
				tSet04.z = rotModX;
				initialDir.transform.localEulerAngles = tSet04;
				
				// The player moves 2.5% of its remaining distance to finishPoint each frame, so it
				// closes in ever more slowly.
				transform.position = transform.position + (GetComponent<playerControl>().finishPoint - transform.position) * 0.025f;
			}
			//rBlob turn to cake
			if ( GetComponent<playerControl>().deathState == 10 ) {
				// The object tagged "cake" is looked up on every frame this state lasts.
				Quaternion rot2 = Quaternion.LookRotation(GameObject.FindWithTag("cake").transform.position - transform.position);
				transform.rotation = Quaternion.Slerp(transform.rotation, rot2, Time.deltaTime * 3.5f);
			}
			//rBlob face forward
			if ( GetComponent<playerControl>().deathState == 11 ) {
				transform.rotation = Quaternion.Slerp(transform.rotation, initialDir.transform.rotation, Time.deltaTime * 2);
			}
			//rBlob face up
			if ( GetComponent<playerControl>().deathState == 12 ) {
				Quaternion rot3 = new Quaternion(0.2f, 0.6f, 0.7f, 0.3f);
				transform.rotation = Quaternion.Slerp(transform.rotation, rot3, Time.deltaTime * 2);
			}

		}

	}
	
	/// <summary>
	/// The argument is not read; only controlType 1 has a stick to reset.
	/// </summary>
	private void vsEvent ( int com ) {
		if ( controlType == 1 ) lControl.GetComponent<virtualStickHandler>().resetStick();//reset visual
	}
	
	public virtual void  touchLogo ( Vector3 clickPoint  ) {
		// Tell oddities they've been tapped
		GameObject[] gOArray = null;
		gOArray = GameObject.FindGameObjectsWithTag("logo");
		// Each object tagged "logo" is expected to carry oddityControl.
		foreach ( GameObject oddity in gOArray ) oddity.GetComponent<oddityControl>().clicked(clickPoint);
	}
	
	/// <summary>
	/// Distance on the x/z plane only; yy is compared with the z coordinate.
	/// </summary>
	private float getPlayerDist ( float xx  ,   float yy  ) {
		float xDist = transform.position.x - xx;
		float zDist = transform.position.z - yy;
		float distTotal = Mathf.Sqrt((xDist * xDist) + (zDist * zDist));
		return distTotal;
	}
	
	private void  menuSelectCycle ( Vector3 clickPoint  ) {
		// Tell Menu Selects they've been tapped
		GameObject[] gOArray = null;
		gOArray = GameObject.FindGameObjectsWithTag("menuSelect");
		// Each object tagged "menuSelect" is expected to carry menuSelectControl.
		foreach ( GameObject menuSelect in gOArray ) menuSelect.GetComponent<menuSelectControl>().clicked(clickPoint);
	}

	public virtual void  cakeConsumed () {
		// Stops updateTouch from steering; taps are still handled.
		controlActive = false;
	}
	
	public virtual void  FixedUpdate () {
		if ( !axoFalling ) {
			if ( GetComponent<playerControl>().deathState < 5 ) {
				// dirSpeed already includes speedScale, so the force grows with its square.
				// Example: speedScale 0.5 and a unit heading at a 0.02 step give 0.25*37*0.02 =
				// 0.185. No force is applied from deathState 5 on.
				Vector3 shift = dirSpeed * speedScale * moveSpeed * Time.deltaTime;
				if ( rigidbody ) rigidbody.AddForce(shift);
			}
			
		}
	}
	
	private void  touchInfoBox ( Vector3 clickPoint  ) {
		GameObject gObj = GameObject.FindWithTag("infoBox");
		// Does nothing when no object has the infoBox tag.
		if( gObj ) gObj.GetComponent<infoBoxControl>().clicked(clickPoint);
	}
	
	public virtual void  startSpin () {
		spinOffsetTarget += 360;
		
		// Spawns boostSprayObj one unit in front of the body, with its rotation.
		Vector3 position = transform.position + transform.forward * 1f;
		GameObject explosion = (GameObject)Instantiate(boostSprayObj, position, transform.rotation);
	}
}
