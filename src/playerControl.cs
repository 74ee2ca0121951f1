/*
 * Controls the player creature's look and life cycle: face textures, blinking, munching, growing
 * in from small, bubble trails, wind and fire effects, a god-mode flash, and the sequences for
 * death and for reaching the exit. Awake spawns the protective bubble and caches the mesh
 * transforms. Start then finds the camera, level controller and trail objects by tag or name, so
 * those scene objects must already exist. Trigger and collision callbacks, plus calls from other
 * components, set state fields such as deathState, munching, windLife and fireOn. Update plays
 * those fields out over later frames through timers scaled by Time.deltaTime, and calls back into
 * levelControl. FixedUpdate applies the decaying speed boost as a force on the rigidbody.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class playerControl : MonoBehaviour
{
    private Transform meshHolder;
    private Transform animHolder;
    private bool trailOn = true;
    private GameObject bubbleTrail;
    private GameObject bubbleTrail2;
    public GameObject windTrailObj;
    public GameObject lavaSplashObj;
    private Transform twinkle;
    private float twinkleCounter;
    public GameObject shockwaveObj;
    public GameObject bubbleObj;
    public GameObject collisionSparkObj;
    public GameObject bubbleSprayObj;
    public GameObject bubbleExplodeObj;
    private GameObject bubble;
    private GameObject target;
    private GameObject lControl;
    private GameObject cam;
    private GameObject freezer;
    /// <summary>
    /// Smoothed swim animation speed, kept between 0.65 and 2 by updateInput; Update also uses it
    /// to scale the bubble-trail emission.
    /// </summary>
    private float animSpeedSwim = 1;
    private bool god;
    private int godFlashTotal;
    private bool godFlash;
    private float godFlashCounter;
    private int deathFlashCounter;
    private float deathCounter;
    /// <summary>
    /// 0 is the only state in which input, pickups and collision reactions run. 1 is the dying
    /// sequence, 2 is set once levelControl.destroyPlayer has been called, 5 follows entering the
    /// exit bubble, and 7 is the frenzy burp; any value above 0 suspends munching.
    /// </summary>
    public int deathState;
    /// <summary>
    /// Letters shown one at a time by Update while deathState is 1 or 7; activateFrenzy(2) replaces
    /// them with a shorter sequence.
    /// </summary>
    private string[] screamArray;
    private float screamCounter;
    public int screamCurrent;
    private Vector3 scaleCurrent;
    private Vector3 scaleTarget;
    public Vector3 finishPoint;
    private float ohCounter;
    private float blinkCounter;
    private float blinkLimit;
    private float munchCounter;
    /// <summary>
    /// Remaining munch time in units that drain at 25 per second; 0 means not munching.
    /// </summary>
    private float munching;
    private int munchState;
    private Vector3 speedBoost;
    private float scaleCounter;
    private bool isBurnt;
    private float bubbleMult = 1;
    /// <summary>
    /// 0 is normal, 1 means a frenzyControl is active, and 2 means the bubble was popped by
    /// activateFrenzy(1). changeFace ignores requests from 2 upward, and kill acts only at 0.
    /// </summary>
    public int frenzy;
    public bool canChangeFace = true;
    public Texture face0;
    public Texture face1;
    public Texture face2;
    public Texture face3;
    public Texture face4;
    public Texture face5;
    public Texture face6;
    public Texture faceBurnt;
    public Texture bodyBurnt;
    public Texture gillBurnt;
    private float faceCounter;
    /// <summary>
    /// Index of the face last applied; blink and OnCollisionEnter read it to avoid overriding an
    /// expression other than neutral or blinking.
    /// </summary>
    private int faceCurrent;
    private GameObject axoFire;
    private bool fireOn;
    private bool windOn;
    /// <summary>
    /// Refreshed to 1.25 on every wind contact and drained at 25 per second, so wind trails stop
    /// about 0.05 s after contact ends.
    /// </summary>
    private float windLife;
    private float windCounter;
    private Vector3 windForce;
    /// <summary>
    /// Number of pending speed boosts collected while munching, spent when the munch ends.
    /// </summary>
    private int speedReady;
    private bool shrinking;
    public bool collided;

    public virtual void Awake()
    {
        var rot = new Quaternion(0f, 0f, 0f, 0f);
        // The bubble is created here rather than in Start so it exists before any other
        // component's Start runs.
        bubble = (GameObject) Instantiate(bubbleObj, transform.position, rot);

        this.meshHolder = transform.Find("axolotl/BONE MAIN");
        this.animHolder = transform.Find("axolotl");
        // Multiplier for bubble-trail emission, read from mainControl.pMult and used each frame in
        // Update.
        this.bubbleMult = ((mainControl) GameObject.FindWithTag("Main").GetComponent(typeof(mainControl))).pMult;
    }

    public virtual void Start()
    {
        this.speedBoost = Vector3.zero;
        this.windForce = Vector3.zero;
        this.screamArray = new string[15];
        // Fifteen letters at 0.1 s each give a scream of about 1.5 s.
        this.screamArray = new string[] {"W", "A", "A", "A", "A", "A", "A", "A", "A", "A", "A", "H", "H", "!", "!"};
        // The creature starts at a tenth of full size, and updateScale eases it up to scaleTarget
        // over the first second.
        this.scaleCurrent = new Vector3(0.1f, 0.1f, 0.1f);
        this.scaleTarget = new Vector3(1, 1, 1);
        transform.localScale = this.scaleCurrent;
        this.twinkle = transform.Find("twinkle");
        this.animHolder.animation["swim"].speed = 1.5f;
        this.animHolder.animation["squirm"].speed = 1.5f;
        this.cam = GameObject.FindWithTag("MainCamera");
        this.freezer = GameObject.Find("Freezer");
        this.lControl = GameObject.FindWithTag("GameController");
        this.bubbleTrail = GameObject.Find("bubbleTrail");
        this.bubbleTrail.transform.rotation = transform.rotation;
        this.bubbleTrail2 = GameObject.Find("bubbleTrail2");
        this.bubbleTrail2.transform.rotation = transform.rotation;
        // Turning the trail on sets both particle emitters to emit and lets Update drive their
        // emission rates.
        this.setTrail(true);
        this.animHolder.animation.Play("squirm");
        this.blink();
        Destroy((hatHandler) GetComponent(typeof(hatHandler)));
    }

    /// <summary>
    /// com values from 1 to 99 hand the setup to frenzyControl. Any other value removes
    /// frenzyControl and the darkSwirl object, and 100 also snaps straight to full scale. A used
    /// frenzy charge overrides com with 2, so that case always takes the frenzy branch.
    /// </summary>
    public virtual void setType(int com, int lCurrent)
    {
        if (((mainControl) GameObject.FindWithTag("Main").GetComponent(typeof(mainControl))).frenzyChargeUsed) com = 2;
        if (com > 0 && com < 100)
        {
            ((frenzyControl) GetComponent(typeof(frenzyControl))).setType(com, lCurrent);
            frenzy = 1;
        }
        else
        {
            Destroy((frenzyControl) GetComponent(typeof(frenzyControl)));
            Destroy(GameObject.Find("darkSwirl"));
        }
        // axoFire is cached here only if it exists; the fire code in Update and OnCollisionEnter
        // uses this reference.
        if (GameObject.Find("axoFire")) axoFire = GameObject.Find("axoFire");
        if (com == 100)
            transform.localScale = scaleTarget;
    }

    /// <summary>
    /// Starts a blinking period of invulnerability: kill and the hazard checks in OnCollisionEnter
    /// do nothing while god is true.
    /// </summary>
    public virtual void setupGod()
    {
        god = true;
        godFlashTotal = 34;
        godFlashCounter = 0;
        godFlash = false;
    }

    /// <summary>
    /// The counter rises 18 per second, so visibility toggles every 1/18 s. Each return to visible
    /// uses up one of the 34 flashes, so the period lasts 68 toggles, about 3.8 s, before
    /// levelControl.godActivate(false) is called.
    /// </summary>
    void updateGod()
    {
        godFlashCounter += (Time.deltaTime*18f);
        if (!(godFlashCounter < 1f))
        {
            // Subtracting 1 instead of zeroing keeps the leftover fraction, so the flash rate
            // stays steady when frames are uneven.
            godFlashCounter--;
            godFlash = !godFlash;
            if (godFlash)
                this.appear(false);
            else
            {
                this.appear(true);
                godFlashTotal--;
                if (godFlashTotal == 0)
                {
                    godFlashCounter = 0;
                    god = false;
                    ((levelControl) lControl.GetComponent(typeof(levelControl))).godActivate(false);
                }
            }
        }
    }

    /// <summary>
    /// Frenzy commands: 0 picks a face by level, 1 pops the bubble and locks the face, 2 starts the
    /// burp text, and 3 ends frenzy and kills the player.
    /// </summary>
    public virtual void activateFrenzy(int com)
    {
        // Levels up to 30 get face 1 and later levels get face 2.
        if (com == 0)
            if (((mainControl) GameObject.FindWithTag("Main").GetComponent(typeof(mainControl))).levelCurrent <= 30)
                this.changeFace(1);
            else
                this.changeFace(2);
        if (com == 1)
        {
            this.popBubble();
            frenzy = 2;


        }
        if (com == 2)
        {
            // State 7 reuses the scream branch of Update with these letters, shown with extra set
            // to 2 and without the scream audio.
            deathState = 7;
            screamCounter = 0;
            screamCurrent = 0;
            screamArray = new string[9];
            screamArray = new string[] { "B", "U", "U", "U", "R", "R", "P", "!", "!" };
        }
        if (com == 3)
        {
            // frenzy must be reset before kill, because kill does nothing unless frenzy is 0.
            frenzy = 0;
            Destroy((frenzyControl) GetComponent(typeof(frenzyControl)));
            this.kill();
        }
    }

    public virtual void updateInput(Vector3 newInput)
    {
        if (deathState == 0)
        {
            // Squared input length is scaled by 25 and clamped to [0.65, 2]. For example, an input
            // of length 0.2 gives 0.04 × 25 = 1.0, which animSpeedSwim then approaches at a rate
            // of 2 per second.
            float swimSpeed = newInput.sqrMagnitude * 25;
            if (!(swimSpeed >= 0.65f)) swimSpeed = 0.65f;
            if (!(swimSpeed <= 2f)) swimSpeed = 2f;
            animSpeedSwim += (swimSpeed - animSpeedSwim) * (Time.deltaTime * 2f);
            animHolder.animation["swim"].speed = animSpeedSwim;
        }
    }

    public virtual void Update()
    {
        this.updateScale();
        if (god) this.updateGod();

        // Both trails follow a point 0.3 units behind the player and turn toward its facing at
        // rate 4.5, so they lag visibly in turns.
        bubbleTrail.transform.position = transform.position + transform.forward*-0.3f;
        bubbleTrail.transform.rotation = Quaternion.Slerp(bubbleTrail.transform.rotation, transform.rotation,
            Time.deltaTime*4.5f);
        bubbleTrail2.transform.position = bubbleTrail.transform.position;
        bubbleTrail2.transform.rotation = bubbleTrail.transform.rotation;
        if (trailOn)
        {
            // At the resting swim speed 1 and a multiplier of 1, emission is 6: the first trail
            // emits 3 and the second emits 6.
            float emission = (animSpeedSwim*3 + 3)*bubbleMult;
            ((ParticleEmitter) bubbleTrail.GetComponent(typeof(ParticleEmitter))).minEmission = emission*0.5f;
            ((ParticleEmitter) bubbleTrail.GetComponent(typeof(ParticleEmitter))).maxEmission = emission*0.5f;
            ((ParticleEmitter) bubbleTrail2.GetComponent(typeof(ParticleEmitter))).minEmission = emission;
            ((ParticleEmitter) bubbleTrail2.GetComponent(typeof(ParticleEmitter))).maxEmission = emission;
        }
        if (windLife > 0)
        {
            windCounter += (Time.deltaTime*25f);
            // windCounter is set to 100 when wind starts, so the first trail spawns at once; after
            // that one spawns every 7 units, which is every 0.28 s.
            if (!(windCounter < 7))
            {
                // The trail is placed against the wind direction. A wind-tube force of 75 puts it
                // 1.65 units upwind.
                var trailPos = transform.position - windForce*0.022f;
                Quaternion rot = new Quaternion(0f, 0f, 0f, 0f);
                GameObject trail = (GameObject) Instantiate(windTrailObj, trailPos, rot);
                ((windTrailControl) trail.GetComponent(typeof(windTrailControl))).setDir(transform.position);
                if (((mainControl) GameObject.FindWithTag("Main").GetComponent(typeof(mainControl))).sceneType > 0)
                    ((windTrailControl) trail.GetComponent(typeof(windTrailControl))).cutScene = true;
                windCounter = 0f;
            }
            windLife -= (Time.deltaTime*25f);
            if (!(windLife > 0))
            {
                windOn = false;
                windLife = 0f;
                windCounter = 0f;
            }
        }
        if (fireOn)
        {
            // The fire follows the player's x and z but stays at a fixed height of 4.5.
            axoFire.transform.position = transform.position;
            Vector3 firePos = axoFire.transform.position;
            firePos.y = 4.5f;
            axoFire.transform.position = firePos;
        }
        if (deathState > 0)
        {
            // deathCounter grows 10 per second, so the dying state lasts about 2.2 s of scaled
            // time before destroyPlayer.
            deathCounter += Time.deltaTime*10f;
            if (deathState == 1)
            {
                if (!(deathCounter < 0.5f))
                {
                    // While timeScale is 0, deltaTime is 0 and deathCounter stops, so
                    // deathFlashCounter counts frames instead. That gives a freeze of 27 frames
                    // with a second flash at frame 12.
                    if (deathFlashCounter == 0)
                    {
                        this.screenFlash();
                        Time.timeScale = 0f;
                    }
                    if (deathFlashCounter == 12)
                        this.screenFlash();
                    if (deathFlashCounter == 27)
                        Time.timeScale = 1f;
                    deathFlashCounter++;
                }
                // Fire emission is stopped before the level controller removes the player.
                if (!(deathCounter < 22))
                {
                    deathState = 2;
                    if (fireOn)
                    {
                        fireOn = false;
                        ((ParticleEmitter) axoFire.GetComponent(typeof(ParticleEmitter))).emit = false;
                    }
                    ((levelControl) lControl.GetComponent(typeof(levelControl))).destroyPlayer();
                }
            }
            if (deathState == 1 || deathState == 7)
                if (screamCurrent < screamArray.Length)
                {
                    screamCounter += Time.deltaTime*15f;
                    // One letter is shown every 0.1 s and passed to createText at the player's x
                    // and z.
                    if (!(screamCounter < 1.5f))
                    {
                        int extra = 1;
                        if (deathState == 7) extra = 2;
                        screamCounter = 0;
                        ((levelControl) lControl.GetComponent(typeof(levelControl))).createText(
                            screamArray[screamCurrent], transform.position.x, transform.position.z, 0, 5f, 10,
                            "middle", 36, "pink", extra);
                        screamCurrent++;
                        // The scream sound starts with the first letter, and only while dying.
                        if (deathState == 1 && screamCurrent == 1) audio.Play();
                    }
                }
        }
        else if (!(munching <= 0))
        {
            munchCounter += Time.deltaTime*25f;
            munching -= Time.deltaTime*25f;
            // The face alternates between 4 and 5 every 4 units, which is every 0.16 s, over the
            // 24-unit munch of about 0.96 s.
            if (munchState == 0)
            {
                if (!(munchCounter < 4))
                {
                    munchCounter = 0f;
                    munchState = 1;
                    this.changeFace(5);
                }
            }
            else if (!(munchCounter < 4))
            {
                munchCounter = 0f;
                munchState = 0;
                this.changeFace(4);
            }
            if (!(munching > 0))
            {
                this.changeFace(0);
                munching = 0f;
                munchCounter = 0f;
                munchState = 0;
                // A pending speed boost is applied only once the munch finishes. For example, one
                // speed jellyfish gives a horizontal push of 250 along the facing, and LookAtMouse
                // spins.
                if (speedReady > 0)
                {
                    speedBoost = transform.forward*speedReady*250;
                    speedBoost.y = 0;
                    ((LookAtMouse) GetComponent(typeof(LookAtMouse))).startSpin();
                    speedReady = 0;
                }
            }
        }
        // faceCounter holds a temporary expression; at 10 per second, 6 lasts 0.6 s and 1 lasts
        // 0.1 s before the face returns to 0.
        if (!(faceCounter <= 0))
        {
            faceCounter -= Time.deltaTime*10f;
            if (!(faceCounter > 0))
            {
                faceCounter = 0f;
                this.changeFace(0);
            }
        }
        blinkCounter += Time.deltaTime*22f;
        // Blinks come every 50 to 70 units at 22 per second, roughly every 2.3 to 3.2 s.
        if (!(blinkCounter < blinkLimit)) this.blink();
        if (!(ohCounter <= 0))
        {
            // ohCounter is the cooldown for the impact voice: 7 units at 25 per second is 0.28 s.
            ohCounter -= Time.deltaTime*25f;
            if (!(ohCounter > 0)) ohCounter = 0f;
        }
        if (!(twinkleCounter <= 0))
        {
            // twinkleCounter starts at 35 in passCheckPoint, so the twinkle emits for about 1.4 s.
            twinkleCounter -= Time.deltaTime*25f;
            if (!(twinkleCounter > 0))
            {
                twinkleCounter = 0f;
                ((ParticleEmitter) twinkle.GetComponent(typeof(ParticleEmitter))).emit = false;
            }
        }
    }

    public virtual void FixedUpdate()
    {
        // The boost decays toward zero at rate 3 per step and is applied as a force each physics
        // step. The rigidbody check matters because entering the exit bubble destroys the
        // rigidbody.
        speedBoost += (Vector3.zero - speedBoost)*(Time.deltaTime*3);
        if (rigidbody)
            rigidbody.AddForce(speedBoost*Time.deltaTime);
    }

    void screenFlash()
    {
        ((levelControl) lControl.GetComponent(typeof(levelControl))).screenFlash(0);
    }

    void blink()
    {
        // Only a neutral face blinks, so expressions such as munching or surprise are not cut
        // short by a blink.
        if (faceCurrent == 0)
        {
            this.changeFace(3);
            faceCounter = 1f;
        }
        blinkCounter = 0f;
        // Random.value lies in [0, 1], so Ceil gives 0 to 20 and the next limit is 50 to 70.
        blinkLimit = Mathf.Ceil(UnityEngine.Random.value*20) + 50;
    }

    public virtual void changeFace(int com)
    {
        // While frenzy is 2 or more, after burning, or when canChangeFace is false, the request is
        // ignored and faceCurrent is left unchanged.
        if (frenzy < 2 && !isBurnt && canChangeFace)
        {
            Texture f = null;
            if (com == 0) f = face0;
            if (com == 1) f = face1;
            if (com == 2) f = face2;
            if (com == 3) f = face3;
            if (com == 4) f = face4;
            if (com == 5) f = face5;
            if (com == 6) f = face6;
            faceCurrent = com;
            // Only the main mesh's first material takes the face texture.
            meshHolder.renderer.material.mainTexture = f;
        }
    }

    void updateScale()
    {
        // Over the first 25 units, which is one second, scale eases toward the target at rate 3
        // and then snaps to it exactly. At 60 fps the first step takes 0.1 to 0.1 + 0.9 × 0.05 =
        // 0.145.
        if (!(scaleCounter >= 25))
        {
            scaleCounter += Time.deltaTime*25f;
            scaleCurrent += (scaleTarget - scaleCurrent)*(Time.deltaTime*3f);
            transform.localScale = scaleCurrent;
            if (!(scaleCounter < 25)) transform.localScale = scaleTarget;
        }
        // After shrink, scale keeps easing toward zero every frame without a final snap.
        if (shrinking)
        {
            scaleCurrent += (scaleTarget - scaleCurrent)*(Time.deltaTime*3f);
            transform.localScale = scaleCurrent;
        }
    }

    public virtual void gainControl()
    {
        this.animHolder.animation["swim"].speed = 1.5f;
        this.animHolder.animation.CrossFade("swim", 0.3f);
    }

    /// <summary>
    /// Starts the dying sequence unless frenzy is active or god mode is on. It pops the bubble,
    /// removes control, turns on gravity, and tells levelControl to update jellyfish, dragon and
    /// timer; Update carries out the rest.
    /// </summary>
    public virtual void kill()
    {
        if (frenzy == 0 && !god)
        {
            deathState = 1;
            deathCounter = 0f;
            this.popBubble();
            ((LookAtMouse) GetComponent(typeof(LookAtMouse))).controlActive = false;
            if (rigidbody) rigidbody.useGravity = true;
            faceCounter = 0f;
            animHolder.animation["swim"].speed = 4f;
            // The face is set before munching is cleared, so an unfinished munch cannot reset it
            // to neutral.
            this.changeFace(2);
            munching = 0f;
            this.animHolder.animation["squirm"].speed = 2.15f;
            this.animHolder.animation.CrossFade("squirm", 0.2f);
            ((levelControl) lControl.GetComponent(typeof(levelControl))).jellyfishCycle(1);
            ((levelControl) lControl.GetComponent(typeof(levelControl))).dragonCycle(4, 0);
            ((levelControl) lControl.GetComponent(typeof(levelControl))).startTimer(false);
        }
    }

    /// <summary>
    /// trailOn also gates the per-frame emission updates in Update.
    /// </summary>
    public virtual void setTrail(bool com)
    {
        this.trailOn = com;
        ((ParticleEmitter) bubbleTrail.GetComponent(typeof(ParticleEmitter))).emit = com;
        ((ParticleEmitter) bubbleTrail2.GetComponent(typeof(ParticleEmitter))).emit = com;
    }

    void popBubble()
    {
        // Only acts once, while the bubble exists: spawns the burst at the player's position and
        // turns off the trails.
        if (bubble)
        {
            Quaternion quaternion = new Quaternion(0f, 0f, 0f, 0f);
            GameObject explosion = (GameObject) Instantiate(bubbleExplodeObj, transform.position, quaternion);
            this.setTrail(false);
            Destroy(bubble);
        }
    }

    public virtual void OnTriggerEnter(Collider col)
    {
        // Hazards, triggers, coins and jellyfish only count while fully alive.
        if (deathState == 0)
        {
            if (col.gameObject.tag == "deadly")
                this.kill();
            if (col.gameObject.tag == "dragonJaw" && ((dragonJawControl) col.gameObject.GetComponent(typeof(dragonJawControl))).deadly)
                this.kill();
            if (col.gameObject.tag == "trigger" && ((triggerControl) col.gameObject.GetComponent(typeof(triggerControl))).type == 0)
                ((levelControl) lControl.GetComponent(typeof(levelControl))).triggerCycle(0, ((triggerControl) col.gameObject.GetComponent(typeof(triggerControl))).id);
            if (col.gameObject.tag == "coin" && ((coinControl) col.gameObject.GetComponent(typeof(coinControl))).canCollect)
            {
                ((coinControl) col.gameObject.GetComponent(typeof(coinControl))).collect();
                Destroy(col.gameObject);
                ((levelControl) lControl.GetComponent(typeof(levelControl))).consumeCoin();
            }
            // Jellyfish are eaten only while the player has control and the jellyfish is
            // collectable and not yet consumed. isSpeed is read before consume is called.
            if (((LookAtMouse) GetComponent(typeof(LookAtMouse))).controlActive && col.gameObject.tag == "jellyfish" && ((jellyfishControl) col.gameObject.GetComponent(typeof(jellyfishControl))).canCollect
                && !((jellyfishControl) col.gameObject.GetComponent(typeof(jellyfishControl))).consumed)
            {
                bool isSpeed = ((jellyfishControl) col.gameObject.GetComponent(typeof(jellyfishControl))).isSpeed;
                ((jellyfishControl) col.gameObject.GetComponent(typeof(jellyfishControl))).consume();
                ((levelControl) lControl.GetComponent(typeof(levelControl))).consumeJellyfish(((jellyfishControl) col.gameObject.GetComponent(typeof(jellyfishControl))).ID, isSpeed);
            }
        }
        // Checkpoints and the exit still work during the dying sequence, which lets a dying player
        // be saved.
        if (deathState <= 1)
        {
            if (col.gameObject.tag == "checkPoint" && !((frogControl) col.gameObject.GetComponent(typeof(frogControl))).activated)
            {
                // Reaching a checkpoint while dying unlocks award 19.
                if (deathState == 1) ((mainControl) GameObject.FindWithTag("Main").GetComponent(typeof(mainControl))).unlockAward(19);
                ((frogControl) col.gameObject.GetComponent(typeof(frogControl))).activate();
                this.passCheckPoint();
            }
            if (col.gameObject.tag == "exitBubble")
            {
                this.setTrail(false);
                // Alive players lose the bubble here. A dying player's bubble was already popped
                // in kill, so instead award 20 is unlocked and swimming resumes.
                if (deathState == 0) Destroy(bubble);
                else
                {
                    ((mainControl) GameObject.FindWithTag("Main").GetComponent(typeof(mainControl))).unlockAward(20);
                    this.animHolder.animation.CrossFade("swim", 0.2f);
                }
                if (fireOn)
                {
                    fireOn = false;
                    ((ParticleEmitter) axoFire.GetComponent(typeof(ParticleEmitter))).emit = false;
                }
                // Setting state 5 stops the dying timer and scream, so destroyPlayer is never
                // reached.
                deathState = 5;
                deathCounter = 0f;
                faceCounter = 6f;
                this.changeFace(1);
                // Speed is read before the rigidbody is destroyed at the end of this block. It
                // feeds both the exit bubble and the spray.
                float sqrMagnitude = rigidbody.velocity.sqrMagnitude;
                ((exitBubbleControl) col.gameObject.GetComponent(typeof(exitBubbleControl))).enterBubble(sqrMagnitude);
                ((LookAtMouse) GetComponent(typeof(LookAtMouse))).controlActive = false;
                
                finishPoint = col.gameObject.transform.position;
                finishPoint.y = 0;
                // spinDir is 1 when the player is left of the exit on x, and -1 otherwise.
                if (!(transform.position.x >= finishPoint.x)) ((LookAtMouse) GetComponent(typeof(LookAtMouse))).spinDir = 1;
                else ((LookAtMouse) GetComponent(typeof(LookAtMouse))).spinDir = -1;
                ((levelControl) lControl.GetComponent(typeof(levelControl))).enterExit(0);
                meshHolder.audio.Play();
                ((camControl) cam.GetComponent(typeof(camControl))).followTarget = 2;
                Vector3 sprayPos = transform.forward*1 + transform.position;
                GameObject spray = (GameObject) Instantiate(bubbleSprayObj, sprayPos, transform.rotation);
                Vector3 localVelocity = ((ParticleEmitter) spray.GetComponent(typeof(ParticleEmitter))).localVelocity;
                // The spray shoots backward in proportion to impact speed. At speed 10, the
                // squared speed is 100 and the local z velocity is -5.
                localVelocity.z = sqrMagnitude*-0.05f;
                ((ParticleEmitter) spray.GetComponent(typeof(ParticleEmitter))).localVelocity = localVelocity;
                // Removing the rigidbody ends physics control. FixedUpdate and OnCollisionEnter
                // check for it before use, while the wind handlers do not.
                Destroy(rigidbody);
            }
        }
    }


    public virtual void passCheckPoint()
    {
        ((ParticleEmitter) twinkle.GetComponent(typeof(ParticleEmitter))).emit = true;
        twinkleCounter = 35;
        GameObject shockwave = (GameObject) Instantiate(shockwaveObj, transform.position, transform.rotation);
        ((particleControl) shockwave.GetComponent(typeof(particleControl))).setSize(3f, false);
    }

    public virtual void OnTriggerStay(Collider col)
    {
        if (deathState <= 1)
        {
            if (col.gameObject.tag == "windTube")
            {
                // A tube pushes along its own forward axis with strength 75, and greatWind pushes
                // with a fixed -272 on x. Both renew windLife on every frame of contact.
                windForce = col.gameObject.transform.forward*75;
                rigidbody.AddForce(windForce*Time.deltaTime);
                ((soundControl) GameObject.Find("fx_windLoop").GetComponent(typeof(soundControl))).playLoop();
                if (!windOn)
                {
                    windCounter = 100f;
                    windOn = true;
                }
                windLife = 1.25f;
            }
            if (col.gameObject.tag == "greatWind")
            {
                windForce = new Vector3(-272, 0, 0);
                rigidbody.AddForce(windForce*Time.deltaTime);
                ((soundControl) GameObject.Find("fx_windLoop").GetComponent(typeof(soundControl))).playLoop();
                if (!windOn)
                {
                    windCounter = 100f;
                    windOn = true;
                }
                windLife = 1.25f;
            }
        }
    }

    public virtual void OnCollisionEnter(Collision col)
    {
        if (deathState == 0)
        {
            // Surprise face 1 shows for 0.6 s, but only if the current face is neutral or
            // blinking.
            if (faceCurrent == 0 || faceCurrent == 3)
            {
                faceCounter = 6;
                this.changeFace(1);
            }
            Vector3 point = default(Vector3);
            // The spark is placed at the last contact point reported for this collision.
            foreach (var contactPoint in col.contacts) point = contactPoint.point;
            GameObject spark = (GameObject) Instantiate(collisionSparkObj, point, transform.rotation);
            if (bubble)
                ((bubbleControl) bubble.GetComponent(typeof(bubbleControl))).setSpeed(rigidbody.velocity.sqrMagnitude);
            if (!god)
                if (col.gameObject.tag == "enemy" || col.gameObject.tag == "sucker" ||
                    col.gameObject.tag == "deadly" || col.gameObject.tag == "chainBall" ||
                    col.gameObject.tag == "tweet" || col.gameObject.tag == "snapper" || col.gameObject.tag == "lavaTop" ||
                    col.gameObject.tag == "fireball" || col.gameObject.tag == "dragon")
                {
                    this.kill();
                    if (col.gameObject.tag == "sucker")
                        ((suckerControl) col.gameObject.GetComponent(typeof(suckerControl))).killedPlayer();
                }
            if (!collided && col.gameObject.layer == 5) collided = true;
            // The impact voice needs a squared speed above 35 (about 5.9 units per second) and an
            // expired cooldown, and it is suppressed during a popped-bubble frenzy.
            if (frenzy < 2)
                if (!(rigidbody.velocity.sqrMagnitude <= 35) && ohCounter == 0)
                {
                    transform.Find("fx_oh").audio.Play();
                    ohCounter = 7f;
                }
        }
        // Burning is checked at any death state, and only the first hit lights the fire and swaps
        // textures.
        if (!god)
            if (col.gameObject.tag == "lavaTop" || col.gameObject.tag == "fireball")
            {
                if (!fireOn)
                {
                    fireOn = true;
                    ((ParticleEmitter) axoFire.GetComponent(typeof(ParticleEmitter))).emit = true;
                    this.burn();
                }
                if (col.gameObject.tag == "lavaTop")
                {
                    var splashPos = transform.position;
                    // The lava splash is offset one unit back on z from the player.
                    splashPos.z = splashPos.z - 1f;
                    var rot = new Quaternion(0f, 0f, 0f, 0f);
                    GameObject splash = (GameObject) Instantiate(lavaSplashObj, splashPos, rot);
                }
            }
        // Impact sound volume is driven by the squared velocity whenever a rigidbody remains.
        if (rigidbody)
            ((soundControl) animHolder.GetComponent(typeof(soundControl))).playImpact(rigidbody.velocity.sqrMagnitude);
    }

    /// <summary>
    /// The scale target becomes zero; updateScale eases toward it every frame from then on.
    /// </summary>
    public virtual void shrink()
    {
        this.scaleTarget = new Vector3(0, 0, 0);
        this.shrinking = true;
    }

    /// <summary>
    /// Only a munch starting from rest changes the face and counts a speed jellyfish. Repeated
    /// calls during a munch restart its 24-unit timer.
    /// </summary>
    public virtual void startMunch(bool isSpeed)
    {
        if (munching == 0)
        {
            this.changeFace(4);
            if (isSpeed) speedReady++;
        }
        munching = 24;
        munchCounter = 0;
        munchState = 0;
    }

    /// <summary>
    /// Shows or hides the body, the four legs and any hat together; updateGod uses this to flash.
    /// </summary>
    public virtual void appear(bool com)
    {
        this.meshHolder.renderer.enabled = com;
        transform.Find("axolotl/BONE MAIN/MESH_axoLegFL").renderer.enabled = com;
        transform.Find("axolotl/BONE MAIN/MESH_axoLegFR").renderer.enabled = com;
        transform.Find("axolotl/BONE MAIN/BONE middle/MESH_axoLegBL").renderer.enabled = com;
        transform.Find("axolotl/BONE MAIN/BONE middle/MESH_axoLegBR").renderer.enabled = com;
        if (GameObject.FindWithTag("hat"))
            ((hatControl) GameObject.FindWithTag("hat").GetComponent(typeof(hatControl))).appear(com);
    }

    void burn()
    {
        // Materials 0, 1 and 2 take the burnt face, body and gill textures. Setting isBurnt
        // afterwards blocks all later changeFace calls.
        meshHolder.renderer.materials[0].mainTexture = this.faceBurnt;
        meshHolder.renderer.materials[1].mainTexture = this.bodyBurnt;
        meshHolder.renderer.materials[2].mainTexture = this.gillBurnt;
        transform.Find("axolotl/BONE MAIN/MESH_axoLegFL").renderer.material.mainTexture = this.bodyBurnt;
        transform.Find("axolotl/BONE MAIN/MESH_axoLegFR").renderer.material.mainTexture = this.bodyBurnt;
        transform.Find("axolotl/BONE MAIN/BONE middle/MESH_axoLegBL").renderer.material.mainTexture = this.bodyBurnt;
        transform.Find("axolotl/BONE MAIN/BONE middle/MESH_axoLegBR").renderer.material.mainTexture = this.bodyBurnt;
        // Hat 3's porcupine mesh is retextured along with the body.
        if (((mainControl) GameObject.FindWithTag("Main").GetComponent(typeof(mainControl))).hatCurrent == 3)
            GameObject.Find("MESH_hatPorcupine").renderer.material.mainTexture = this.bodyBurnt;
        this.isBurnt = true;
        GameObject.Find("fx_lavaSplash").audio.Play();
    }

    /// <summary>
    /// Applies an outside wind push in the same way as the wind-tube trigger, refreshing windLife
    /// and starting trails if wind was off.
    /// </summary>
    public virtual void blow(Vector3 blowForce)
    {
        windForce = blowForce;
        rigidbody.AddForce(windForce * Time.deltaTime);
        ((soundControl) GameObject.Find("fx_windLoop").GetComponent(typeof(soundControl))).playLoop();
        if (!windOn)
        {
            windCounter = 100f;
            windOn = true;
        }
        windLife = 1.25f;
    }

    public virtual void boost()
    {
        // An immediate horizontal boost of 250 along the facing, which FixedUpdate then decays.
        speedBoost = transform.forward*250;
        speedBoost.y = 0;
        ((LookAtMouse) GetComponent(typeof(LookAtMouse))).startSpin();
    }
}
