/*
 * Plays a timed cake intro. Update adds 25 ticks per second to stateCounter and moves stateCurrent
 * from 0 to 12. Each step fires speech, text, sounds or effects once its wait has passed, then
 * resets the counter to zero. Every frame the camera holder also yaws and eases toward its target,
 * beams spawn, the background texture scrolls and the warp sound ramps. At step 10 the cake
 * becomes four physics slices, and from then on FixedUpdate's cakeCycle pulls down and spins every
 * object tagged cake. The timeline reaching step 11, or touched(), calls startFade. When
 * fadeCounter runs out, the next scene depends on touch and mainControl.introType.
 */
using System;
using UnityEngine;

public class introControl : MonoBehaviour
{
	public GameObject bubbleCakeObj;
	public GameObject textHolderObj;
	public GameObject beamObj;
	/// <summary>
	/// Beam spawn timer in ticks. A beam spawns each time it reaches 2, so about 12.5 beams per
	/// second.
	/// </summary>
	private float beamCounter;
	/// <summary>
	/// Ticks since the last step change. At 25 ticks per second, a wait of 30 is 1.2 seconds.
	/// </summary>
	private float stateCounter;
	private int stateCurrent;
	private GameObject camHolder;
	private GameObject cam;
	private GameObject god;
	/// <summary>
	/// The camera holder starts at y 6 and eases toward y 5. camHolderSpeedMult 0.125 closes about
	/// an eighth of the remaining gap per second.
	/// </summary>
	private Vector3 camHolderTargetPos;
	private Vector3 camHolderPos;
	private float camHolderSpeedMult;
	private GameObject main;
	private GameObject fadeOut;
	private GameObject whiteFlash;
	/// <summary>
	/// Zero means no fade is running. startFade sets it to 28, and at 25 ticks per second the scene
	/// loads about 1.12 seconds later.
	/// </summary>
	private float fadeCounter;
	/// <summary>
	/// Set by touched(). It decides whether the fade leads to gameplay or title, or on to the
	/// second intro.
	/// </summary>
	private bool touch;
	/// <summary>
	/// shakeAmount controls both the size and the remaining length of the shake. shakeOffset is
	/// added to the camera position and never stored in camHolderPos.
	/// </summary>
	private float shakeAmount;
	private float shakeCounter;
	private Vector3 shakeOffset;
	private GameObject bgCylinder;
	/// <summary>
	/// Texture scroll offset, kept in the range 0 to 1 by updateBG. bgSpeed eases toward
	/// bgSpeedTarget, which goes from 1 to 2 when the cake bursts.
	/// </summary>
	private float bgOffset;
	private float bgSpeed;
	private float bgSpeedTarget;
	private float warpVol;
	private float warpVolTarget;
	/// <summary>
	/// Stays false until step 0 ends and starts the warp sound, so updateWarpVol leaves the volume
	/// alone before then.
	/// </summary>
	private bool warpOn;
	public introControl()
	{
		this.camHolderSpeedMult = 0.125f;
		this.bgSpeed = 1;
		this.bgSpeedTarget = 1;
		this.warpVolTarget = 0.4f;
	}
	/// <summary>
	/// Looks up scene objects by name or tag and starts music track 11. GameObject.Find returns
	/// null when no object matches, so a missing object makes later member access throw.
	/// </summary>
	public virtual void Awake()
	{
		this.shakeOffset = Vector3.zero;
		this.main = GameObject.Find("MAIN");
		(((musicControl)this.main.GetComponent(typeof(musicControl)))).playMusic(11);
		this.camHolder = GameObject.Find("camHolder");
		this.cam = GameObject.FindWithTag("MainCamera");
		this.fadeOut = GameObject.Find("camHolder/Main Camera/fadeOut");
		this.whiteFlash = GameObject.Find("camHolder/Main Camera/whiteFlash");
		this.god = GameObject.Find("OBJ_god");
		this.camHolderPos = new Vector3(0, 6, 0);
		this.camHolder.transform.position = this.camHolderPos;
		this.camHolderTargetPos = new Vector3(0, 5, 0);
		this.bgCylinder = GameObject.Find("BG_cylinder");
	}
	public virtual void Update()
	{
		this.stateCounter += Time.deltaTime * 25;
		// Adds 4.2 degrees of yaw per second, so the camera slowly orbits the whole time.
		float camYaw = this.camHolder.transform.localEulerAngles.y + Time.deltaTime * 4.2f;
		Vector3 camAngles = this.camHolder.transform.localEulerAngles;
		camAngles.y = camYaw;
		this.camHolder.transform.localEulerAngles = camAngles;
		// The step checks run in order within one frame. Each transition zeroes the counter, and
		// every wait is above zero, so at most one step advances per frame. Step 0 waits 7 ticks,
		// then enables clicks and starts the warp loop.
		if (this.stateCurrent == 0 && !(this.stateCounter < 7))
		{
			(((clickControl)this.GetComponent(typeof(clickControl)))).alive = true;
			this.stateCurrent = 1;
			this.stateCounter = 0;
			GameObject.Find("fx_warp").GetComponent<AudioSource>().Play();
			this.warpOn = true;
		}
		// Dialogue comes in pairs. The first line plays low-pitched speech at z -0.9, and the
		// second appears 10 ticks later one row lower at z -1.2.
		if (this.stateCurrent == 1 && !(this.stateCounter < 30))
		{
			this.playSpeech(1);
			this.createText("I HAVE CREATED THE", 0.5f, -0.9f, 5, 0.6f, 15, "middle", 120, "yellow", 0);
			this.stateCurrent = 2;
			this.stateCounter = 0;
		}
		if (this.stateCurrent == 2 && !(this.stateCounter < 10))
		{
			this.createText("FINEST CAKE IN THE GALAXY!", 0.5f, -1.2f, 5, 0.6f, 15, "middle", 115, "yellow", 0);
			this.stateCurrent = 3;
			this.stateCounter = 0;
		}
		// Long waits of 135, 125 and 130 ticks (about 5 seconds each) leave each pair readable
		// before the next.
		if (this.stateCurrent == 3 && !(this.stateCounter < 135))
		{
			this.playSpeech(1);
			this.createText("BUT TO WHOM", 0.5f, -0.9f, 5, 0.6f, 15, "middle", 107, "yellow", 0);
			this.stateCurrent = 4;
			this.stateCounter = 0;
		}
		if (this.stateCurrent == 4 && !(this.stateCounter < 10))
		{
			this.createText("SHOULD I GIFT IT?", 0.5f, -1.2f, 5, 0.6f, 15, "middle", 102, "yellow", 0);
			this.stateCurrent = 5;
			this.stateCounter = 0;
		}
		if (this.stateCurrent == 5 && !(this.stateCounter < 125))
		{
			this.playSpeech(1);
			this.createText("IT IS TOO GOOD", 0.5f, -0.9f, 5, 0.6f, 15, "middle", 115, "yellow", 0);
			this.stateCurrent = 6;
			this.stateCounter = 0;
		}
		if (this.stateCurrent == 6 && !(this.stateCounter < 10))
		{
			this.createText("FOR A SINGLE MORTAL.", 0.5f, -1.2f, 5, 0.6f, 15, "middle", 110, "yellow", 0);
			this.stateCurrent = 7;
			this.stateCounter = 0;
		}
		if (this.stateCurrent == 7 && !(this.stateCounter < 130))
		{
			this.playSpeech(1);
			this.createText("DIVIDE AND SCATTER", 0.5f, -0.9f, 5, 0.6f, 15, "middle", 120, "yellow", 0);
			(((godControl)this.god.GetComponent(typeof(godControl)))).playEvent(1);
			GameObject.Find("fx_god1").GetComponent<AudioSource>().Play();
			this.stateCurrent = 8;
			this.stateCounter = 0;
		}
		if (this.stateCurrent == 8 && !(this.stateCounter < 10))
		{
			this.createText("ACROSS THE LANDS!!", 0.5f, -1.2f, 5, 0.6f, 15, "middle", 115, "yellow", 0);
			this.stateCurrent = 9;
			this.stateCounter = 0;
		}
		// Seven ticks after the last line, the slice sprays start and the background speed target
		// doubles.
		if (this.stateCurrent == 9 && !(this.stateCounter < 7))
		{
			(((ParticleEmitter)GameObject.Find("sliceSprayX").GetComponent(typeof(ParticleEmitter))))
				.emit = true;
			(((ParticleEmitter)GameObject.Find("sliceSprayZ").GetComponent(typeof(ParticleEmitter))))
				.emit = true;
			this.stateCurrent = 10;
			this.stateCounter = 0;
			this.bgSpeedTarget = 2;
		}
		// After 50 more ticks (2 seconds), the flash fires, the sprays stop and the cake splits.
		if (this.stateCurrent == 10 && !(this.stateCounter < 50))
		{
			(((ParticleEmitter)this.whiteFlash.GetComponent(typeof(ParticleEmitter)))).emit = true;
			(((ParticleEmitter)GameObject.Find("sliceSprayX").GetComponent(typeof(ParticleEmitter))))
				.emit = false;
			(((ParticleEmitter)GameObject.Find("sliceSprayZ").GetComponent(typeof(ParticleEmitter))))
				.emit = false;
			this.shakeAmount = 9;
			float spread = 0.4f;
			for (int piece = 0; piece < 4; piece++)
			{
				// The position is read fresh on each pass. cakeFull is destroyed only after the
				// loop, so it exists for all four pieces.
				Vector3 piecePos = GameObject.Find("cakeFull").transform.position;
				GameObject slice = (GameObject)UnityEngine.Object.Instantiate(this.bubbleCakeObj, piecePos, this.transform.rotation);
				Vector3 sliceAngles;
				// The piece index picks a diagonal quadrant and a yaw. For example, piece 0 goes
				// to (-0.4, +0.4) from the cake and turns to 135 degrees.
				if (piece == 0)
				{
					piecePos.x = piecePos.x - spread;
					piecePos.z = piecePos.z + spread;
					sliceAngles = slice.transform.localEulerAngles;
					sliceAngles.y = 135;
					slice.transform.localEulerAngles = sliceAngles;
				}
				if (piece == 1)
				{
					piecePos.x = piecePos.x + spread;
					piecePos.z = piecePos.z + spread;
					sliceAngles = slice.transform.localEulerAngles;
					sliceAngles.y = 225;
					slice.transform.localEulerAngles = sliceAngles;
				}
				if (piece == 2)
				{
					piecePos.x = piecePos.x - spread;
					piecePos.z = piecePos.z - spread;
					sliceAngles = slice.transform.localEulerAngles;
					sliceAngles.y = 45;
					slice.transform.localEulerAngles = sliceAngles;
				}
				if (piece == 3)
				{
					piecePos.x = piecePos.x + spread;
					piecePos.z = piecePos.z - spread;
					sliceAngles = slice.transform.localEulerAngles;
					sliceAngles.y = 315;
					slice.transform.localEulerAngles = sliceAngles;
				}
				slice.transform.position = piecePos;
				// The force comes from the piece's world position with y replaced by 0.4 × 2.75 =
				// 1.1, all times 40. For a cake at the origin, piece 1 gets (16, 44, 16).
				Vector3 force = piecePos;
				force.y = spread * 2.75f;
				force *= 40;
				(((Rigidbody)slice.GetComponent(typeof(Rigidbody)))).AddForce(force);
			}
			UnityEngine.Object.Destroy(GameObject.Find("cakeFull"));
			GameObject.Find("fx_shatter").GetComponent<AudioSource>().Play();
			this.stateCurrent = 11;
			this.stateCounter = 0;
		}
		// Step 11 waits 65 ticks and then starts the fade. Step 12 has no handler, so the timeline
		// stops there.
		if (this.stateCurrent == 11 && !(this.stateCounter < 65))
		{
			this.startFade();
			this.stateCurrent = 12;
			this.stateCounter = 0;
		}
		this.updateWarpVol();
		// Frame-rate-scaled easing. With deltaTime 0.02, each frame moves 0.25% of the remaining
		// gap.
		this.camHolderPos += (this.camHolderTargetPos - this.camHolderPos) * (Time.deltaTime * this
			.camHolderSpeedMult);
		// The fade countdown is clamped to zero when it runs out, so the scene load below runs on
		// one frame only.
		if (!(this.fadeCounter <= 0))
		{
			this.fadeCounter -= Time.deltaTime * 25;
			if (!(this.fadeCounter > 0))
			{
				this.fadeCounter = 0;
				// If touched and introType is 0, it goes to the level scene at level 0. If touched
				// and introType is anything else, it goes to title. If not touched (the timeline
				// finished), it goes to intro2 with sceneType 4.
				if (this.touch)
				{
					if ((((mainControl)this.main.GetComponent(typeof(mainControl))))
						.introType == 0)
					{
						(((mainControl)this.main.GetComponent(typeof(mainControl))))
							.sceneType = 0;
						(((mainControl)this.main.GetComponent(typeof(mainControl))))
							.levelCurrent = 0;
						Application.LoadLevel("level");
					}
					else
					{
						(((mainControl)this.main.GetComponent(typeof(mainControl))))
							.sceneType = 2;
						Application.LoadLevel("title");
					}
				}
				else
				{
					(((mainControl)this.main.GetComponent(typeof(mainControl))))
						.sceneType = 4;
					Application.LoadLevel("intro2");
				}
			}
		}
		this.beamCounter += Time.deltaTime * 25;
		if (!(this.beamCounter < 2))
		{
			UnityEngine.Object.Instantiate(this.beamObj, this.transform.position, this.transform.rotation);
			this.beamCounter = 0;
		}
		// Shake decays by 5 per second, so an amount of 9 lasts 1.8 seconds. shakeCounter gains 10
		// per second, so a new offset is drawn every 0.05 seconds.
		if (!(this.shakeAmount <= 0))
		{
			this.shakeCounter += Time.deltaTime * 10;
			this.shakeAmount -= Time.deltaTime * 5;
			if (!(this.shakeCounter < 0.5f))
			{
				this.shakeCounter = 0;
				// The random step is centred on zero. With amount 9 and a random value of 0.5,
				// ceil(4.5) = 5, minus 4.5 gives 0.5, times 0.1 gives an offset of 0.05.
				float shakeX = (Mathf.Ceil(UnityEngine.Random.value * this.shakeAmount) - this.shakeAmount * 0.5f) * 0.1f;
				float shakeZ = (Mathf.Ceil(UnityEngine.Random.value * this.shakeAmount) - this.shakeAmount * 0.5f) * 0.1f;
				this.shakeOffset = new Vector3(shakeX, 0, shakeZ);
			}
			if (!(this.shakeAmount > 0))
			{
				this.shakeCounter = 0;
				this.shakeAmount = 0;
				this.shakeOffset = Vector3.zero;
			}
		}
		this.camHolder.transform.position = this.camHolderPos + this.shakeOffset;
		this.updateBG();
	}
	/// <summary>
	/// Eases the warp volume toward its target at a rate of 3 per second. startFade sets the target
	/// to 0, which fades the loop out.
	/// </summary>
	private void updateWarpVol()
	{
		if (this.warpOn)
		{
			this.warpVol += (this.warpVolTarget - this.warpVol) * (Time.deltaTime * 3);
			GameObject.Find("fx_warp").GetComponent<AudioSource>().volume = this.warpVol;
		}
	}
	/// <summary>
	/// The offset drops by 0.3 × speed per second and wraps by adding 1. At speed 1 a full cycle
	/// takes about 3.3 seconds.
	/// </summary>
	private void updateBG()
	{
		this.bgSpeed += (this.bgSpeedTarget - this.bgSpeed) * (Time.deltaTime * 1.5f);
		this.bgOffset -= Time.deltaTime * this.bgSpeed * 0.3f;
		if (!(this.bgOffset >= 0))
		{
			this.bgOffset += 1;
		}
		this.bgCylinder.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(0, this
			.bgOffset));
	}
	/// <summary>
	/// Only the first touch counts, so repeated clicks can't restart the fade.
	/// </summary>
	public virtual void touched()
	{
		if (!this.touch)
		{
			this.touch = true;
			this.startFade();
		}
	}
	public virtual void FixedUpdate()
	{
		this.cakeCycle();
	}
	/// <summary>
	/// The emitter and the music fade run on every call. The countdown and warp target are set only
	/// when no fade is running, so a touch after the timeline's own fade won't extend it.
	/// </summary>
	public virtual void startFade()
	{
		(((ParticleEmitter)this.fadeOut.GetComponent(typeof(ParticleEmitter)))).emit = true;
		(((musicControl)this.main.GetComponent(typeof(musicControl)))).fadeOutMusic();
		if (this.fadeCounter == 0)
		{
			this.fadeCounter = 28;
			this.warpVolTarget = 0;
		}
	}
	/// <summary>
	/// Spawns the text at the camera. Any snapToCam above zero parents it to the camera so it moves
	/// with the view, and every call here passes 5.
	/// </summary>
	public virtual void createText(string txt, float xx, float zz, int snapToCam, float size, int speed, 
		string align, int lLimit, string colour, int extra)
	{
		GameObject textObj = (GameObject)UnityEngine.Object.Instantiate(this.textHolderObj, this.cam.transform
			.position, this.cam.transform.rotation);
		if (snapToCam > 0)
		{
			textObj.transform.parent = this.cam.transform;
		}
		(((textHolderControl)textObj.GetComponent(typeof(textHolderControl))))
			.setText(txt, xx, zz, snapToCam, size, speed, align, lLimit, colour, 15);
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
	/// Called each physics step. It adds a small downward force and rotates each cake by its
	/// velocity vector, used as Euler degrees times 45 per second.
	/// </summary>
	private void cakeCycle()
	{
		GameObject[] cakes = GameObject.FindGameObjectsWithTag("cake");
		for (int index = 0; index < cakes.Length; index++)
		{
			(((Rigidbody)cakes[index].GetComponent(typeof(Rigidbody)))).AddForce(new Vector3(0, -1, 0
				));
			cakes[index].transform.Rotate((((Rigidbody)cakes[index].GetComponent(typeof(Rigidbody))))
				.velocity * Time.deltaTime * 45);
		}
	}
	/// <summary>
	/// Defaults are pitch 1.5 and volume 1. com 0 lowers the volume to 0.75, com 1 lowers the pitch
	/// to 0.55, and com 2 uses pitch 0.8 and volume 0.875.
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
