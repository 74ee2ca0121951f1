/*
 * Plays a timed axolotl intro. Update adds 25 ticks per second to stateCounter and moves
 * stateCurrent from 0 to 9, each step setting rotation and swim-force targets, animation speed,
 * camera target or zoom, face texture, text and sounds. Each frame eases these targets: rotation
 * by Slerp, plus roll, animation speed, camera position and orthographic size. FixedUpdate applies
 * the current axoForce to the axolotl's Rigidbody. Awake builds the water, bubbles and block
 * through generateWater, which also records waterLevel; crossing that level spawns one splash.
 * Reaching step 8, or touched(), calls startFade, which tells mainControl where to go and starts
 * its fade.
 */
using System;
using UnityEngine;

public class introControl2 : MonoBehaviour
{
	public GameObject textHolderObj;
	public GameObject waterObj;
	public GameObject waterSheetObj;
	public GameObject splashObj;
	public GameObject waterBlockObj;
	public GameObject bubblesFullObj;
	public GameObject skyObj;
	private GameObject main;
	private int stateCurrent;
	private float stateCounter;
	/// <summary>
	/// The z beyond which the axolotl counts as out of the water. inWater makes the splash fire
	/// only once.
	/// </summary>
	private float waterLevel;
	private bool inWater;
	private GameObject cam;
	private float fadeCounter;
	private bool touch;
	/// <summary>
	/// The camera eases toward camTargetPos, scaled by camSpeedMult. Later steps lower the
	/// multiplier for slower, closer moves.
	/// </summary>
	private Vector3 camTargetPos;
	private Vector3 camPos;
	private float camSpeedMult;
	private Vector3 shakeOffset;
	private GameObject axo;
	private GameObject axoAnim;
	private GameObject axoMesh;
	private Quaternion axoRot;
	/// <summary>
	/// Rotation target that axoRot slerps toward each frame. Steps swap it to point the swim in a
	/// new direction.
	/// </summary>
	private Quaternion axoRotTarget;
	private float axoAnimSpeed;
	private float axoAnimSpeedTarget;
	/// <summary>
	/// Extra roll in degrees added to the z angle every frame. axoZRot eases toward axoZRotTarget,
	/// which steps drift over time.
	/// </summary>
	private float axoZRot;
	private float axoZRotTarget;
	/// <summary>
	/// Force for FixedUpdate. It is multiplied by deltaTime there, so it acts as a per-second
	/// force.
	/// </summary>
	private Vector3 axoForce;
	/// <summary>
	/// Starts at 5 while Awake sets the size to 0.5, so the view zooms out at first. From step 6 on
	/// it shrinks to zoom in.
	/// </summary>
	private float camSizeTarget;
	private float sniffCounter;
	private GameObject bubbleTrail;
	private GameObject bubbleTrail2;
	/// <summary>
	/// Faces indexed 0 to 3 by changeFace. 0 is used as the resting face that timers revert to.
	/// </summary>
	public Texture axoFace0;
	public Texture axoFace1;
	public Texture axoFace2;
	public Texture axoFace3;
	/// <summary>
	/// faceCounter counts down 10 per second and then restores face 0. blinkCounter rises 22 per
	/// second until it reaches blinkLimit.
	/// </summary>
	private float faceCounter;
	private int faceCurrent;
	private float blinkCounter;
	private float blinkLimit;
	public introControl2()
	{
		this.inWater = true;
		this.camSpeedMult = 1;
		this.axoAnimSpeed = 1;
		this.axoAnimSpeedTarget = 1;
		this.camSizeTarget = 5;
	}
	/// <summary>
	/// Marks the scene as type 4 and picks music track 10 when introType is 0, otherwise track 0.
	/// It starts mainControl's fade-in and sets the camera to a tiny 0.5 orthographic size.
	/// </summary>
	public virtual void Awake()
	{
		this.main = GameObject.Find("MAIN");
		(((mainControl)this.main.GetComponent(typeof(mainControl))))
			.sceneType = 4;
		if ((((mainControl)this.main.GetComponent(typeof(mainControl))))
			.introType == 0)
		{
			(((musicControl)this.main.GetComponent(typeof(musicControl))))
				.playMusic(10);
		}
		else
		{
			(((musicControl)this.main.GetComponent(typeof(musicControl))))
				.playMusic(0);
		}
		this.cam = GameObject.FindWithTag("MainCamera");
		this.generateWater();
		this.axoRot = new Quaternion(0, 0, 0, 0);
		this.shakeOffset = Vector3.zero;
		this.camPos = new Vector3(0, 15, 0);
		this.cam.transform.position = this.camPos;
		// The camera starts at (0, 15, 0) and eases back toward z -8.
		this.camTargetPos = new Vector3(0, 15, -8
			);
		this.axo = GameObject.Find("OBJ_axolotl");
		this.axoAnim = GameObject.Find("OBJ_axolotl/axolotl");
		this.axoMesh = GameObject.Find("OBJ_axolotl/axolotl/BONE MAIN");
		(((mainControl)this.main.GetComponent(typeof(mainControl))))
			.fade(true);
		this.cam.GetComponent<Camera>().orthographicSize = 0.5f;
		this.bubbleTrail = GameObject.Find("bubbleTrail");
		this.bubbleTrail.transform.rotation = this.axo.transform.rotation;
		this.bubbleTrail2 = GameObject.Find("bubbleTrail2");
		this.bubbleTrail2.transform.rotation = this.axo.transform.rotation;
		// Removes the AudioSource from OBJ_bubble so it stays silent in this scene.
		UnityEngine.Object.Destroy(GameObject.Find("OBJ_bubble").GetComponent<AudioSource>
			());
	}
	public virtual void Update()
	{
		// Zoom eases at a rate of 1 per second, for example from 0.5 toward 5 at the start.
		this.cam.GetComponent<Camera>().orthographicSize = this.cam.GetComponent<Camera>().orthographicSize + (this.camSizeTarget - this.cam.GetComponent<Camera>().orthographicSize) * (Time.deltaTime * 1);
		this.stateCounter += Time.deltaTime * 25;
		if (this.stateCurrent == 0 && !(this.stateCounter < 7))
		{
			(((clickControl)this.GetComponent(typeof(clickControl)))).alive = true;
			this.stateCurrent = 1;
			this.stateCounter = 0;
			this.axoRotTarget = new Quaternion(0.3f, 0.4f, 0.9f, 0.2f);
		}
		// Step 1 pushes the axolotl forward along z with 50 for 22 ticks (0.88 seconds), then cuts
		// the force.
		if (this.stateCurrent == 1)
		{
			this.axoForce = new Vector3(0, 0, 50);
			if (!(this.stateCounter < 22))
			{
				this.axoForce = Vector3.zero;
				this.stateCurrent = 2;
				this.stateCounter = 0;
			}
		}
		// After 40 ticks the camera slows to 0.25 and moves closer, and the first line appears 3.1
		// units ahead of the axolotl in z.
		if (this.stateCurrent == 2 && !(this.stateCounter < 40))
		{
			this.camSpeedMult = 0.25f;
			this.camTargetPos = new Vector3(0, 15, -4.85f);
			this.stateCurrent = 3;
			this.stateCounter = 0;
			this.playSpeech(0);
			this.createText("I SMELL SOMETHING GOOD!", this.axo.transform.position.x, this.axo.transform.position.z + 3.1f, 0, 1.75f, 15, "middle", 75, "pink", 0);
		}
		if (this.stateCurrent == 3 && !(this.stateCounter < 40))
		{
			this.axoRotTarget = new Quaternion(-0.1f, 0.4f, 0.9f, -0.1f);
			this.axoForce = new Vector3(-2, 0, 1.5f);
			this.stateCurrent = 4;
			this.stateCounter = 0;
			this.changeFace(2);
			this.axoAnimSpeedTarget = 0.55f;
		}
		// While sniffing, a SNIFF label appears every 13 ticks with jitter. ceil(random × 100) −
		// 50 lies in −49 to 50, and times 0.014 gives about ±0.7. A random value of 0.25 gives
		// −0.35.
		if (this.stateCurrent == 4)
		{
			this.sniffCounter += Time.deltaTime * 25;
			if (!(this.sniffCounter < 13))
			{
				this.sniffCounter = 0;
				Vector3 sniffPos = this.axo.transform.position;
				sniffPos.x = sniffPos.x + (Mathf.Ceil(UnityEngine.Random.value * 100) - 50) * 0.014f;
				sniffPos.z = sniffPos.z + (Mathf.Ceil(UnityEngine.Random.value * 100) - 50) * 0.014f;
				this.createText("SNIFF", sniffPos.x, sniffPos.z, 0, 0.85f, 22, "middle", 15, "green", 0);
				GameObject.Find("fx_sniff").GetComponent<AudioSource>().Play();
			}
			// After 70 ticks of sniffing, it turns and heads off, says the second line and
			// restores face 0.
			if (!(this.stateCounter < 70))
			{
				this.axoRotTarget = new Quaternion(0, -0.5f, -0.8f, 0);
				this.axoForce = new Vector3(-2, 0, -2
					);
				this.playSpeech(0);
				this.createText("IT'S BUBBLE CAKE!", this.axo.transform.position.x, this.axo.transform.position.z + 1.5f
					, 0, 2, 15, "middle", 65, "pink", 0);
				this.changeFace(0);
				this.stateCurrent = 5;
				this.stateCounter = 0;
			}
		}
		// The roll target drifts −0.25 per second in steps 3 to 4, −0.125 in step 5, and +1.75
		// from step 6 on. A nonzero roll keeps the axolotl spinning.
		if (this.stateCurrent >= 3 && this.stateCurrent < 5)
		{
			this.axoZRotTarget -= Time.deltaTime * 0.25f;
		}
		if (this.stateCurrent == 5)
		{
			this.axoZRotTarget -= Time.deltaTime * 0.125f;
		}
		if (this.stateCurrent >= 6)
		{
			this.axoZRotTarget += Time.deltaTime * 1.75f;
		}
		// From step 6 on, zooms in at 1.5 per second and stops once the target is at or below 2.7.
		if (this.stateCurrent >= 6 && !(this.camSizeTarget <= 2.7f))
		{
			this.camSizeTarget -= Time.deltaTime * 1.5f;
		}
		// Step 5 ends with a dash: force 30 along x, animation speed target 2.1, and the camera
		// panning to (5, 15, −6.5).
		if (this.stateCurrent == 5 && !(this.stateCounter < 55))
		{
			this.stateCurrent = 6;
			this.stateCounter = 0;
			this.axoForce = new Vector3(30, 0, 0
				);
			this.axoAnimSpeedTarget = 2.1f;
			this.axoRotTarget = new Quaternion(0.3f, 0.6f, 0.7f, 0.3f);
			this.camSpeedMult = 0.2f;
			this.camTargetPos = new Vector3(5, 15, -6.5f);
		}
		// Shows face 3 with faceCounter 10, which reverts to face 0 after about 1 second, and
		// starts the sun beams.
		if (this.stateCurrent == 6 && !(this.stateCounter < 25))
		{
			this.changeFace(3);
			GameObject.Find("fx_wee").GetComponent<AudioSource>().Play();
			this.faceCounter = 10;
			this.stateCurrent = 7;
			this.stateCounter = 0;
			(((sunControl)GameObject.Find("OBJ_sun").GetComponent(typeof(sunControl))))
				.startBeams();
		}
		// Step 7 turns off swimSound on the second bubble trail.
		if (this.stateCurrent == 7 && !(this.stateCounter < 15))
		{
			(((swimSound)this.bubbleTrail2.GetComponent(typeof(swimSound))))
				.isOn = false;
			this.stateCurrent = 8;
			this.stateCounter = 0;
		}
		// Step 8 starts the fade. Step 9 has no handler, so the timeline stops.
		if (this.stateCurrent == 8 && !(this.stateCounter < 15))
		{
			this.startFade();
			this.stateCurrent = 9;
			this.stateCounter = 0;
		}
		// Compares the axolotl's z with waterLevel. The splash spawns the first frame it is past
		// that level.
		if (this.inWater)
		{
			if (!(this.axo.transform.position.z <= this.waterLevel))
			{
				UnityEngine.Object.Instantiate(this.splashObj, this.axo.transform.position, this.transform.rotation);
				this.inWater = false;
			}
		}
		if (!(this.faceCounter <= 0))
		{
			this.faceCounter -= Time.deltaTime * 10;
			if (!(this.faceCounter > 0))
			{
				this.faceCounter = 0;
				this.changeFace(0);
			}
		}
		// blinkLimit starts at 0, so the first blink fires on the first frame. Later limits of 51
		// to 70 ticks put about 2.3 to 3.2 seconds between blinks.
		this.blinkCounter += Time.deltaTime * 22;
		if (!(this.blinkCounter < this.blinkLimit))
		{
			this.blink();
		}
		// Keeps the trail 0.3 units behind the axolotl. Its rotation lags through Slerp, and the
		// second trail copies it exactly.
		this.bubbleTrail.transform.position = this.axo.transform.position + this.axo.transform.forward * -0.3f;
		this.bubbleTrail.transform.rotation = Quaternion.Slerp(this.bubbleTrail
			.transform.rotation, this.axo.transform.rotation, Time.deltaTime * 4.5f);
		this.bubbleTrail2.transform.position = this.bubbleTrail.transform
			.position;
		this.bubbleTrail2.transform.rotation = this.bubbleTrail.transform
			.rotation;
		// Emission grows with swim speed. At speed 1 the second trail emits 6 and the first 3. At
		// 2.1 they emit 9.3 and 4.65.
		float emission = this.axoAnimSpeed * 3 + 3;
		(((ParticleEmitter)this.bubbleTrail.GetComponent(typeof(ParticleEmitter))))
			.minEmission = emission * 0.5f;
		(((ParticleEmitter)this.bubbleTrail.GetComponent(typeof(ParticleEmitter))))
			.maxEmission = emission * 0.5f;
		(((ParticleEmitter)this.bubbleTrail2.GetComponent(typeof(ParticleEmitter))))
			.minEmission = emission;
		(((ParticleEmitter)this.bubbleTrail2.GetComponent(typeof(ParticleEmitter))))
			.maxEmission = emission;
		this.axoZRot += (this.axoZRotTarget - this.axoZRot) * (Time.deltaTime * 2);
		// The Slerp starts from the transform's current rotation, so it closes a share of the gap
		// each frame. The roll is then added on top of the resulting z angle.
		this.axoRot = Quaternion.Slerp(this.axo.transform.rotation, this.axoRotTarget, Time.deltaTime * 1.5f);
		this.axo.transform.rotation = this.axoRot;
		float axoRoll = this.axo.transform.localEulerAngles.z + this.axoZRot;
		Vector3 axoAngles = this.axo.transform.localEulerAngles;
		axoAngles.z = axoRoll;
		this.axo.transform.localEulerAngles = axoAngles;
		this.axoAnimSpeed += (this.axoAnimSpeedTarget - this.axoAnimSpeed) * (Time.deltaTime * 2.5f);
		this.axoAnim.GetComponent<Animation>()["swim"].speed = this.axoAnimSpeed;
		this.camPos += (this.camTargetPos - this.camPos) * (Time.deltaTime * this.camSpeedMult);
		this.cam.transform.position = this.camPos + this.shakeOffset;
	}
	/// <summary>
	/// In FixedUpdate, Time.deltaTime returns the fixed step. With a 0.02 step, a force of 50
	/// becomes 1 per step.
	/// </summary>
	public virtual void FixedUpdate()
	{
		(((Rigidbody)this.axo.GetComponent(typeof(Rigidbody)))).AddForce
		(this.axoForce * Time.deltaTime);
	}
	/// <summary>
	/// Blinks only over the resting face, so expressions aren't interrupted. faceCounter 1 holds
	/// the blink for 0.1 seconds. It then draws the next limit.
	/// </summary>
	private void blink()
	{
		if (this.faceCurrent == 0)
		{
			this.changeFace(1);
			this.faceCounter = 1;
		}
		this.blinkCounter = 0;
		this.blinkLimit = Mathf.Ceil(UnityEngine.Random.value * 20) + 50;
	}
	/// <summary>
	/// Does nothing if the requested face is already shown. Otherwise it swaps the main texture on
	/// the axolotl mesh material.
	/// </summary>
	public virtual void changeFace(int com)
	{
		if (this.faceCurrent != com)
		{
			Texture face = null;
			if (com == 0)
			{
				face = this.axoFace0;
			}
			if (com == 1)
			{
				face = this.axoFace1;
			}
			if (com == 2)
			{
				face = this.axoFace2;
			}
			if (com == 3)
			{
				face = this.axoFace3;
			}
			this.faceCurrent = com;
			this.axoMesh.GetComponent<Renderer>().material.mainTexture = face;
		}
	}
	/// <summary>
	/// Spawns the sky, then 10 water pieces 2.5 apart at z −10 and y 5. halfWidth is 12.5, so x
	/// offsets run from −12.5 (index 0) to +10 (index 9).
	/// </summary>
	private void generateWater()
	{
		GameObject sky = (GameObject)UnityEngine.Object.Instantiate(this.skyObj, this.transform.position
			, this.transform.rotation);
		(((skyControl)sky.GetComponent(typeof(skyControl)))).setType(0, 1);
		float spacing = 2.5f;
		int count = 10;
		float depth = 10;
		float halfWidth = count * spacing * 0.5f;
		Quaternion noRotation = new Quaternion(0, 0, 0, 0);
		Vector3 waterPos = default (Vector3);
		for (int index = 0; index < count; index++)
		{
			waterPos = this.transform.position;
			waterPos.z = waterPos.z - depth;
			waterPos.y = 5;
			waterPos.x = waterPos.x + (spacing * index - halfWidth);
			GameObject water = (GameObject)UnityEngine.Object.Instantiate(this.waterObj, waterPos, noRotation);
			(((lavaControl)water.GetComponent(typeof(lavaControl))))
				.seaChange();
		}
		Vector3 bubblesPos = this.transform.position;
		bubblesPos.z = bubblesPos.z - (depth + 11.95f);
		bubblesPos.y = 3;
		// Uses the last water piece's z, which is 10 below this object, plus 1.2. The level
		// therefore sits 8.8 below this object.
		this.waterLevel = waterPos.z + 1.2f;
		GameObject bubbles = (GameObject)UnityEngine.Object.Instantiate(this.bubblesFullObj
			, bubblesPos, noRotation);
		// The y of 3 only applies at spawn. The bubbles are then moved to y −1.5.
		Vector3 bubblesAdjusted = bubbles.transform.position;
		bubblesAdjusted.y = -1.5f;
		bubbles.transform.position = bubblesAdjusted;
		// The block sits 34.75 below in z at y −3. It is tilted 270 degrees about x and scaled 75
		// × 130.
		Vector3 blockPos = this.transform.position;
		blockPos.z = blockPos.z - (depth + 24.75f);
		blockPos.y = -3;
		GameObject block = (GameObject)UnityEngine.Object.Instantiate(this.waterBlockObj, blockPos, noRotation);
		block.transform.localEulerAngles = new Vector3(270, 0, 0);
		block.transform.localScale = new Vector3(75, 130, 1);
	}
	/// <summary>
	/// Only the first touch calls startFade.
	/// </summary>
	public virtual void touched()
	{
		if (!this.touch)
		{
			this.touch = true;
			this.startFade();
		}
	}
	/// <summary>
	/// introType 0 sends the game to scene 0 at level 0, and any other type to scene 2.
	/// mainControl's fade then does the switch. There is no guard here, so a second call repeats
	/// the setup and the fade.
	/// </summary>
	public virtual void startFade()
	{
		if ((((mainControl)this.main.GetComponent(typeof(mainControl))))
			.introType == 0)
		{
			(((mainControl)this.main.GetComponent(typeof(mainControl))))
				.gotoScene = 0;
			(((mainControl)this.main.GetComponent(typeof(mainControl))))
				.levelCurrent = 0;
		}
		else
		{
			(((mainControl)this.main.GetComponent(typeof(mainControl))))
				.gotoScene = 2;
		}
		(((mainControl)this.main.GetComponent(typeof(mainControl)))).fade(false);
	}
	/// <summary>
	/// Spawns the text at the camera position with this object's rotation. Callers pass snapToCam
	/// 0, so xx and zz place it in world space rather than on the camera.
	/// </summary>
	public virtual void createText(string txt, float xx, float zz, int snapToCam, float size, int speed, 
		string align, int lLimit, string colour, int extra)
	{
		GameObject textObj = (GameObject)UnityEngine.Object.Instantiate(this.textHolderObj, this.cam.transform
			.position, this.transform.rotation);
		if (snapToCam > 0)
		{
			textObj.transform.parent = this.cam.transform;
		}
		(((textHolderControl)textObj.GetComponent(typeof(textHolderControl))))
			.setText(txt, xx, zz, snapToCam, size, speed, align, lLimit, colour, extra);
	}
	/// <summary>
	/// Only com 1 does anything: it kills every object tagged text.
	/// </summary>
	public virtual void textCycle(int com)
	{
		GameObject[] texts = GameObject.FindGameObjectsWithTag("text");
		for (int index = 0; index < texts.Length; index++)
		{
			if (com == 1)
			{
				(((textHolderControl)texts[index].GetComponent(typeof(textHolderControl))))
					.kill();
			}
		}
	}
	/// <summary>
	/// Defaults are pitch 1.5 and volume 1. This scene uses com 0, which only lowers the volume to
	/// 0.75.
	/// </summary>
	public virtual void playSpeech(int com)
	{
		float pitch = 1.5f;
		float volume = 1;
		if (com == 0)
		{
			volume = 0.75f;
		}
		if (com == 1)
		{
			pitch = 0.55f;
		}
		if (com == 2)
		{
			pitch = 0.8f;
			volume = 0.875f;
		}
		GameObject.Find("fx_speech").GetComponent<AudioSource>().volume = volume;
		GameObject.Find("fx_speech").GetComponent<AudioSource>().pitch = pitch;
		GameObject.Find("fx_speech").GetComponent<AudioSource>().Play();
	}
}
