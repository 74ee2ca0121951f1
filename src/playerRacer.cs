/*
 * Runs a lap race: playerRacer turns the player's passage through tagged trigger objects into a
 * numeric progress score. raceControl gathers that score and the scores of every "racer"-tagged
 * object, ranks all eight ids each frame, and moves one raceBarControl HUD bar per id to its
 * ranked slot. raceControl also runs a frame-counter state machine: states 1-5 build the bars and
 * the 3-2-1 countdown, state 0 is live racing, and states 10-13 stage the winner and return to the
 * menu scene. A finish flows from playerRacer.OnTriggerEnter or racerCycle into
 * raceControl.racerFinish, which hands back a finishing score, calls endRace on the finisher and
 * calls finishRace once the field is done. Id 0 in every per-racer array is the player.
 */
using System;
using UnityEngine;

[Serializable]
public class playerRacer : MonoBehaviour
{
    /// <summary>
    /// Id of the next checkpoint trigger the player must enter; it wraps to 0 once every checkpoint
    /// of the lap has been taken.
    /// </summary>
    private int tCurrent;

    private GameObject lControl;

    /// <summary>
    /// Starts at 1; the race ends for the player when it reaches lapTotal + 1.
    /// </summary>
    private int lap = 1;

    /// <summary>
    /// Count of checkpoints and finish crossings passed; each one adds 100 to racePos, so it
    /// outweighs the distance term.
    /// </summary>
    private int tPos;

    /// <summary>
    /// Read every racing frame by raceControl.updatePos; after the player finishes it holds
    /// racerFinish's fixed score, because triggerCycle no longer runs.
    /// </summary>
    public float racePos;

    /// <summary>
    /// Set only after a full circuit of checkpoints, so crossing the finish line without one never
    /// counts a lap.
    /// </summary>
    private bool canPassFinish;

    private bool racing;

    private bool winner;

    public virtual void Awake()
    {
        // Every later raceControl access goes through this object, so a "GameController"-tagged
        // object must exist before Awake.
        lControl = GameObject.FindWithTag("GameController");
    }

    public virtual void Update()
    {
        // While racing, the score is refreshed every frame; after a win, the player turns toward
        // winDir, which raceControl keeps spinning, so the winner keeps rotating.
        if (racing) triggerCycle();
        if (winner) transform.rotation = Quaternion.Slerp(transform.rotation, ((raceControl)lControl.GetComponent(typeof(raceControl))).winDir.transform.rotation, Time.deltaTime * 8.5f);
    }

    /// <summary>
    /// Called by raceControl.startRace when the countdown ends, handing input to the player.
    /// </summary>
    public virtual void go()
    {
        ((LookAtMouse)GetComponent(typeof(LookAtMouse))).controlActive = true;
        ((playerControl)GetComponent(typeof(playerControl))).gainControl();
        racing = true;
    }

    public virtual void OnTriggerEnter(Collider col)
    {
        GameObject g = col.gameObject;
        if (g.tag == "trigger")
        {
            // Only the checkpoint whose id matches tCurrent counts, so triggers entered out of
            // order or a second time are ignored.
            if (((triggerControl)g.GetComponent(typeof(triggerControl))).type == 2 && ((triggerControl)g.GetComponent(typeof(triggerControl))).id == tCurrent)
            {
                tCurrent++;
                tPos++;
                ((raceControl)lControl.GetComponent(typeof(raceControl))).playerProgress = tPos;
                // Example with racePointTotal 5: ids 0-4 are taken in turn, tCurrent reaches 5,
                // resets to 0 and unlocks the finish line.
                if (tCurrent == ((raceControl)lControl.GetComponent(typeof(raceControl))).racePointTotal)
                {
                    tCurrent = 0;
                    canPassFinish = true;
                }
            }
            // Type 3 is the finish line that raceControl.Start registers with setType(3, 0).
            if (((triggerControl)g.GetComponent(typeof(triggerControl))).type == 3 && canPassFinish)
            {
                // lap is raised before newLap, so newLap gets the number of the lap just begun, or
                // lapTotal + 1 on the last crossing.
                lap++;
                tPos++;
                ((raceControl)lControl.GetComponent(typeof(raceControl))).playerProgress = tPos;
                canPassFinish = false;
                ((raceControl)lControl.GetComponent(typeof(raceControl))).newLap(lap);
                GameObject.Find("fx_newLap").audio.Play();
                ((playerControl)GetComponent(typeof(playerControl))).passCheckPoint();
                // With lapTotal 3, lap goes 1→2→3→4 over three finish crossings, and the fourth
                // value ends the race.
                if (lap == ((raceControl)lControl.GetComponent(typeof(raceControl))).lapTotal + 1)
                {
                    racing = false;
                    ((LookAtMouse)GetComponent(typeof(LookAtMouse))).controlActive = false;
                    // racerFinish returns 100000 minus 100 per earlier finisher, so finished
                    // entries keep their finishing order in the ranking.
                    racePos = ((raceControl)lControl.GetComponent(typeof(raceControl))).racerFinish(0);
                }
            }
        }
    }

    /// <summary>
    /// Finds the trigger whose id equals tCurrent and scores the player by nearness to it plus
    /// triggers passed.
    /// </summary>
    public virtual void triggerCycle()
    {
        GameObject[] ts = null;
        ts = GameObject.FindGameObjectsWithTag("trigger");
        foreach(GameObject ua in ts)
        {
            if (((triggerControl)ua.GetComponent(typeof(triggerControl))).id == tCurrent)
            {
                float d = Vector3.Distance(transform.position, ua.transform.position);
                // Example: tPos 3 and 20 units from the target gives 50 - 20 + 300 = 330; moving
                // closer raises the score.
                racePos = 50 - d + tPos * 100;
            }
        }
    }

    /// <summary>
    /// com 2 is sent to the first finisher and com 0 to the others; mouse look is turned off in
    /// both cases.
    /// </summary>
    public virtual void endRace(int com)
    {
        if (com == 2)
        {
            ((LookAtMouse)GetComponent(typeof(LookAtMouse))).axoFalling = true;
            ((playerControl)GetComponent(typeof(playerControl))).changeFace(5);
            ((playerControl)GetComponent(typeof(playerControl))).canChangeFace = false;
            transform.Find("axolotl").animation.CrossFade("squirm", 0.25f);
            // Starts the Slerp toward winDir in Update.
            winner = true;
        }
        if (com == 0)
        {
            ((playerControl)GetComponent(typeof(playerControl))).changeFace(2);
            ((playerControl)GetComponent(typeof(playerControl))).canChangeFace = false;
        }
        ((LookAtMouse)GetComponent(typeof(LookAtMouse))).controlActive = false;
    }
}

[Serializable]
public class raceBarControl : MonoBehaviour
{
    /// <summary>
    /// Indexed by startUp's name match, with 0 for any unlisted name, including the player's
    /// "SALA", so six textures are needed.
    /// </summary>
    public Texture[] racerIconTex;

    private Transform bar;

    private Transform icon;

    private Transform digit;

    /// <summary>
    /// Size of one cell on the digit sheet: 4 columns by 3 rows.
    /// </summary>
    private Vector2 texScaleDigit;

    private int id;

    private Vector2 scaleDefault;

    /// <summary>
    /// Starts at 0, so each bar grows in from nothing to scaleTarget.
    /// </summary>
    private float scale;

    private float scaleTarget = 1;

    private float scaleSpeed = 0.1f;

    private float spacing = 0.75f;

    private float posDefault;

    private Vector3 posTarget;

    private float moveCD;

    private int slot = -1;

    /// <summary>
    /// Once set, drawBarFrame changes nothing, so the finished frame stays.
    /// </summary>
    private bool finished;

    public virtual void Awake()
    {
        bar = transform.Find("bar");
        icon = transform.Find("icon");
        digit = transform.Find("digit");
        digit.renderer.material.SetColor("_EmisColor", new Color(1, 0.8f, 0, 1));
        texScaleDigit = new Vector2(1, 1);
        texScaleDigit.x = 0.25f;
        texScaleDigit.y = 0.33333334f;
        scaleDefault = new Vector2(1, 1);
        // scaleSpeed is a step per frame, not per second, scaled by counterMult.
        scaleSpeed *= ((mainControl)GameObject.FindWithTag("Main").GetComponent(typeof(mainControl))).counterMult;
    }

    /// <summary>
    /// Parents the bar to the camera so it stays on screen; x comes from aspect and zoom, and the
    /// starting y becomes posDefault, the top slot's base height.
    /// </summary>
    public virtual void startUp(int i, string n)
    {
        id = i;
        int t = 0;
        if (n == "BUMBLE CAT") t = 1;
        if (n == "RIVAL") t = 2;
        if (n == "DRAGON") t = 3;
        if (n == "GOLDEN WORM") t = 4;
        if (n == "PIN BALL") t = 5;
        icon.renderer.material.mainTexture = racerIconTex[t];
        GameObject main = GameObject.FindWithTag("Main");
        float zoomM = ((mainControl)main.GetComponent(typeof(mainControl))).zoomMult;
        float aspM = ((mainControl)main.GetComponent(typeof(mainControl))).aspectMult;
        transform.parent = GameObject.FindWithTag("MainCamera").transform;
        transform.localPosition = new Vector3(6.6f * aspM * -zoomM, 5.35f * zoomM, 7);
        posDefault = transform.localPosition.y;
        updateScale();
        setPos(id);
    }

    public virtual void Update()
    {
        if (scale != scaleTarget) updateScale();
        if (moveCD > 0)
        {
            // Eases a fixed fraction of the remaining gap per second for one second of moveCD,
            // then snaps exactly onto posTarget.
            transform.localPosition += (posTarget - transform.localPosition) * (Time.deltaTime * 9.5f);
            moveCD -= Time.deltaTime;
            if (moveCD <= 0)
            {
                moveCD = 0;
                transform.localPosition = posTarget;
            }
        }
    }

    /// <summary>
    /// Steps scale toward scaleTarget and clamps at it, so scale ends equal and Update stops
    /// calling this. Example: step 0.1 from 1 to 1.15 gives 1.1, then 1.2 clamped to 1.15.
    /// </summary>
    private void updateScale()
    {
        if (scale < scaleTarget)
        {
            scale += scaleSpeed;
            if (scale >= scaleTarget) scale = scaleTarget;
        }
        if (scale > scaleTarget)
        {
            scale -= scaleSpeed;
            if (scale <= scaleTarget) scale = scaleTarget;
        }
        // Height stays 1; scale applies on x and z.
        transform.localScale = new Vector3(scaleDefault.y * scale, 1, scaleDefault.x * scale);
    }

    /// <summary>
    /// updatePos calls this every racing frame with the current rank, so the one-second move
    /// restarts each frame. Rank 0 is enlarged, raised 0.2 and shown with frame 0. Example p = 2: y
    /// = posDefault - 1.5, z = 3.7.
    /// </summary>
    public virtual void setPos(int p)
    {
        slot = p;
        float off = 0;
        if (p == 0)
        {
            scaleTarget = 1.15f;
            drawBarFrame(0);
            off = 0.2f;
        }
        else
        {
            scaleTarget = 1;
            drawBarFrame(1);
        }
        updateDigit(p + 1);
        posTarget = new Vector3(transform.localPosition.x, posDefault - spacing * p + off, 3.5f + p * 0.1f);
        moveCD = 1;
    }

    /// <summary>
    /// Picks a sheet cell: column p % 4, row p / 4, with rows going downward. Example p = 5: offset
    /// x = 0.25, y = -0.333 - 0.333 = -0.667.
    /// </summary>
    private void updateDigit(int p)
    {
        Vector2 scaleCurrent = default(Vector2);
        scaleCurrent.x = Mathf.Floor(p % 4f) * texScaleDigit.x;
        scaleCurrent.y = Mathf.Floor(p / 4f) * -texScaleDigit.y - texScaleDigit.y;
        digit.renderer.material.SetTextureOffset("_MainTex", scaleCurrent);
    }

    /// <summary>
    /// Frame 2 matches neither branch in drawBarFrame, so its offset x stays 0; the finished flag
    /// then keeps that frame.
    /// </summary>
    public virtual void finish()
    {
        drawBarFrame(2);
        finished = true;
    }

    /// <summary>
    /// scaleTarget 0 makes updateScale shrink the bar away.
    /// </summary>
    public virtual void kill()
    {
        scaleTarget = 0;
    }

    private void drawBarFrame(int frame)
    {
        if (!finished)
        {
            Vector2 scaleCurrent = new Vector2(0, 0);
            if (frame == 0) scaleCurrent.x = 0.666f;
            if (frame == 1) scaleCurrent.x = 0.333f;
            bar.renderer.material.SetTextureOffset("_MainTex", scaleCurrent);
        }
    }
}

[Serializable]
public class raceControl : MonoBehaviour
{
    public GameObject finishLineObj;

    public GameObject racePosBarObj;

    public GameObject timerObj;

    public GameObject countDownObj;

    public GameObject partyPopperObj;

    private GameObject timerHUD;

    /// <summary>
    /// Per-racer arrays of eight, indexed by racer id with the player at 0.
    /// </summary>
    private GameObject[] raceBar;

    private float[] racerPos;

    private int[] racerRank;

    /// <summary>
    /// Marks ids already ranked during one round of eight findFurthest passes; updatePos clears it
    /// after each round.
    /// </summary>
    private int[] racerExclusion;

    private GameObject player;

    private GameObject main;

    private GameObject menuGame;

    public Vector3 startingPos;

    private GameObject cam;

    public GameObject[] racerObj;

    /// <summary>
    /// Seven entries chosen by raceCurrent in Awake; entry 0 becomes 4 when not in the initial
    /// scene.
    /// </summary>
    public int[] racerSlot;

    public int racePointTotal;

    private GameObject finishLineInst;

    public int playerProgress;

    /// <summary>
    /// How many entries have finished, which is also the next finisher's rank.
    /// </summary>
    private int finishRank;

    /// <summary>
    /// 1-5 are intro steps, 0 is racing, and 10-13 are the ending steps.
    /// </summary>
    private int state = 1;

    private float stateCounter;

    /// <summary>
    /// True in a short window around the start: from 0.12 s before the race begins until 0.04 s
    /// into it.
    /// </summary>
    public bool boostNow;

    private bool boostReady;

    private int boostState;

    private float boostCounter;

    private int lap;

    public int lapTotal;

    /// <summary>
    /// -1 until the first finisher is known; once set, Update spins winDir.
    /// </summary>
    private int winner = -1;

    private string winnerName;

    private Transform winnerTrans;

    public GameObject winDir;

    private int raceCurrent;

    private bool racing = true;

    private Transform ppTrans;

    private float ppCounter;

    /// <summary>
    /// Party poppers still to spawn; Update runs updatePartyPopper while this is positive.
    /// </summary>
    private int ppTotal;

    public virtual void Awake()
    {
        main = GameObject.FindWithTag("Main");
        ((musicControl)main.GetComponent(typeof(musicControl))).fadeOutMusic();
        raceCurrent = ((mainControl)main.GetComponent(typeof(mainControl))).raceCurrent;
        raceBar = new GameObject[8];
        racerPos = new float[8];
        racerRank = new int[8];
        racerExclusion = new int[8];
        // Identity ranks keep racerRank valid before the first updatePos.
        racerRank = new int[]{ 0, 1, 2, 3, 4, 5, 6, 7 };
        player = GameObject.FindWithTag("Player");
        ((playerControl)player.GetComponent(typeof(playerControl))).setType(100, 1);
        cam = GameObject.FindWithTag("MainCamera");
        racerSlot = new int[7];
        // A raceCurrent outside 0-3 keeps the zero-filled table.
        if (raceCurrent == 0) racerSlot = new int[]{ 0, 0, 0, 0, 0, 3, 0 };
        if (raceCurrent == 1) racerSlot = new int[]{ 1, 1, 0, 0, 1, 3, 1 };
        if (raceCurrent == 2) racerSlot = new int[]{ 1, 3, 0, 0, 2, 2, 2 };
        if (raceCurrent == 3) racerSlot = new int[]{ 0, 3, 2, 2, 0, 1, 0 };
        if (!((mainControl)main.GetComponent(typeof(mainControl))).initialScene) racerSlot[0] = 4;
        lapTotal = 3;
        winDir = GameObject.Find("winDir");
        ((mainControl)main.GetComponent(typeof(mainControl))).fade(true);
    }

    public virtual void Start()
    {
        int zone = raceCurrent + 1;
        ((levelControl)GetComponent(typeof(levelControl))).zone = zone;
        ((levelSetup)GetComponent(typeof(levelSetup))).generateLevel(raceCurrent + 50, zone, 0);
        // levelSetup is removed after building the level once.
        UnityEngine.Object.Destroy((levelSetup)GetComponent(typeof(levelSetup)));
        player.transform.position = startingPos;
        Vector3 finishLinePos = startingPos;
        finishLinePos += new Vector3(2, -3.5f, 0);
        // The finish line sits at an offset from startingPos and is registered as trigger type 3,
        // id 0, which is the type playerRacer checks for the finish.
        finishLineInst = (GameObject)Instantiate(finishLineObj, finishLinePos, new Quaternion(0, 0, 0, 0));
        ((triggerControl)finishLineInst.GetComponent(typeof(triggerControl))).setType(3, 0);
        ((finishLineControl)finishLineInst.GetComponent(typeof(finishLineControl))).setType(zone);
        ((camControl)cam.GetComponent(typeof(camControl))).playerRespawn();
        ((camControl)cam.GetComponent(typeof(camControl))).setPos(startingPos, 0);
        if (raceCurrent == 1) ((levelControl)GetComponent(typeof(levelControl))).springBlobCycle(0);
        if (raceCurrent == 0 || raceCurrent == 3) ((levelControl)GetComponent(typeof(levelControl))).treeCycle(0);
    }

    public virtual void Update()
    {
        // updatePos and boost handling run only in state 0, so ranking freezes during the intro
        // and once finishRace sets state 10.
        if (state > 0) updateState();
        else if (racing)
        {
            updatePos();
            if (boostState == 1)
            {
                // Example: at 25 units per second, boostCounter reaches 1 after 0.04 s and closes
                // the window.
                boostCounter += Time.deltaTime * 25;
                if (boostCounter >= 1)
                {
                    boostState = 0;
                    boostCounter = 0;
                    boostNow = false;
                }
            }
            // readyBoost raises this flag, and the next racing frame spends it on a player boost.
            if (boostReady)
            {
                boostReady = false;
                ((playerControl)player.GetComponent(typeof(playerControl))).boost();
            }
        }
        if (winner >= 0)
        {
            // Spins winDir 65 degrees per second around z; playerRacer and the camera follow it
            // once a winner exists.
            float winDirReading = winDir.transform.localEulerAngles.z + 65 * Time.deltaTime;
            Vector3 winDirNew = winDir.transform.localEulerAngles;
            winDirNew.z = winDirReading;
            winDir.transform.localEulerAngles = winDirNew;
        }
        if (ppTotal > 0) updatePartyPopper();
    }

    public virtual void readyBoost()
    {
        boostNow = false;
        boostReady = true;
    }

    private void updateState()
    {
        // stateCounter gains 25 per second, so 25 is one second. Intro timeline: wait 1 s, build
        // bars, 0.4 s later "3", then "2" and "1" a second apart, and the race starts a second
        // after "1".
        stateCounter += Time.deltaTime * 25;
        if (state == 1 && stateCounter >= 25)
        {
            state++;
            stateCounter = 0;
            // The player's bar is made first, with id 0 and name "SALA", then one bar per racer.
            generateRacePosBar(0, "SALA");
            racerCycle(1, 0);
            int ct = ((mainControl)main.GetComponent(typeof(mainControl))).controlType;
            if (ct == 1) ((virtualStickHandler)GetComponent(typeof(virtualStickHandler))).startUp();
        }
        if (state == 2 && stateCounter >= 10)
        {
            state++;
            stateCounter = 0;
            generateCountDown(3);
        }
        if (state == 3 && stateCounter >= 25)
        {
            state++;
            stateCounter = 0;
            generateCountDown(2);
        }
        if (state == 4 && stateCounter >= 25)
        {
            state++;
            stateCounter = 0;
            generateCountDown(1);
        }
        if (state == 5)
        {
            if (boostState == 0 && stateCounter >= 22)
            {
                boostState = 1;
                boostNow = true;
            }
            if (stateCounter >= 25)
            {
                state = 0;
                stateCounter = 0;
                startRace();
            }
        }
        // Entered from finishRace; after 0.2 s the camera moves to winnerTrans, and infoReady gets
        // the player's rank plus 150.
        if (state == 10 && stateCounter >= 5)
        {
            ((camControl)cam.GetComponent(typeof(camControl))).raceWinner(winnerTrans);
            ((mainControl)main.GetComponent(typeof(mainControl))).infoReady = racerRank[0] + 150;
            // Player won: lighter, looser physics, a doubled collider radius, party poppers and
            // the timer's data.
            if (racerRank[0] == 0)
            {
                player.rigidbody.drag = 1f;
                player.rigidbody.angularDrag = 1f;
                player.rigidbody.mass = 0.5f;
                ((SphereCollider)player.GetComponent(typeof(SphereCollider))).radius *= 2f;
                generatePartyPopper(player.transform);
                ((raceTimerControl)timerHUD.GetComponent(typeof(raceTimerControl))).setData(raceCurrent);
                ((mainControl)main.GetComponent(typeof(mainControl))).unlockAward(15);
                int bronze = 0;
                int gold = 0;
                // Counts how many of the four race entries are at least 2 and how many equal 3;
                // award 16 or 17 unlocks only when all four qualify.
                for (int i = 0; i < 4; i++)
                {
                    if (((mainControl)main.GetComponent(typeof(mainControl))).races[i] >= 2) bronze += 1;
                    if (((mainControl)main.GetComponent(typeof(mainControl))).races[i] == 3) gold += 1;
                }
                if (bronze == 4) ((mainControl)main.GetComponent(typeof(mainControl))).unlockAward(16);
                if (gold == 4) ((mainControl)main.GetComponent(typeof(mainControl))).unlockAward(17);
                if (!((playerControl)player.GetComponent(typeof(playerControl))).collided) ((mainControl)main.GetComponent(typeof(mainControl))).unlockAward(18);
            }
            else racerCycle(5, 0);
            state++;
            stateCounter = 0;
        }
        if (state == 11 && stateCounter >= 6)
        {
            string textColor = "blue";
            // Pink text when the player won, blue otherwise.
            if (racerRank[0] == 0) textColor = "pink";
            ((levelControl)GetComponent(typeof(levelControl))).createText(winnerName, 0.5f, 0.7f, 1, 3.5f, 40, "middle", 0, textColor, 0);
            state++;
            stateCounter = 0;
        }
        if (state == 12 && stateCounter >= 5)
        {
            ((levelControl)GetComponent(typeof(levelControl))).createText("WINS!!", 0.5f, 0.81f, 1, 3.5f, 30, "middle", 0, "green", 0);
            state++;
            stateCounter = 0;
        }
        // Waits at least 120 units (4.8 s) and until no "achievement" object of type 0 remains,
        // then quits and fades to the scene set here.
        if (state == 13)
        {
            int g = 0;
            GameObject[] ts = null;
            ts = GameObject.FindGameObjectsWithTag("achievement");
            foreach(GameObject ua in ts)
            {
                if (((acBoxControl)ua.GetComponent(typeof(acBoxControl))).type == 0) g++;
            }
            if (g == 0 && stateCounter >= 120)
            {
                quitLevel();
                ((mainControl)main.GetComponent(typeof(mainControl))).gotoScene = 1;
                ((mainControl)main.GetComponent(typeof(mainControl))).gotoSubScene = 2;
                ((mainControl)main.GetComponent(typeof(mainControl))).fade(false);
                // With state 0 and racing false, Update runs no more race logic.
                state = 0;
                stateCounter = 0;
            }
        }
    }

    private void updatePartyPopper()
    {
        ppCounter += Time.deltaTime * 25;
        // Spawns one popper every 0.5 s, passing the remaining count 3, 2, then 1.
        if (ppCounter >= 12.5f)
        {
            ppCounter = 0;
            GameObject g = (GameObject)Instantiate(partyPopperObj, ppTrans.transform.position, new Quaternion(0, 0, 0, 0));
            ((partyPopperControl)g.GetComponent(typeof(partyPopperControl))).setType(ppTotal);
            ppTotal--;
        }
    }

    private void generateCountDown(int com)
    {
        GameObject ng = (GameObject)Instantiate(countDownObj, Vector3.zero, new Quaternion(0, 0, 0, 0));
        ((countDownControl)ng.GetComponent(typeof(countDownControl))).startUp(com);
    }

    private void startRace()
    {
        menuGame = GameObject.FindWithTag("menuItem");
        ((menuGameControl)menuGame.GetComponent(typeof(menuGameControl))).playerRespawn(0);
        int[] tracks = null;
        tracks = new int[4];
        // Indexed by raceCurrent, so raceCurrent must be 0-3 here.
        tracks = new int[]{ 2, 3, 5, 7 };
        ((musicControl)main.GetComponent(typeof(musicControl))).playMusic(tracks[raceCurrent]);
        ((playerRacer)player.GetComponent(typeof(playerRacer))).go();
        racerCycle(0, 0);
        ((levelControl)GetComponent(typeof(levelControl))).createGo(false);
        timerHUD = (GameObject)Instantiate(timerObj, transform.position, new Quaternion(0, 0, 0, 0));
        ((raceTimerControl)timerHUD.GetComponent(typeof(raceTimerControl))).startUp(0);
        ((raceTimerControl)timerHUD.GetComponent(typeof(raceTimerControl))).counting = true;
    }

    /// <summary>
    /// com picks the action per racer: 0 start, 1 make bars, 2 copy scores into racerPos, 3 push
    /// ranks back, 4 finish the racer with the given id, 5 celebrate the racer ranked first.
    /// </summary>
    public virtual void racerCycle(int com, int id)
    {
        GameObject[] ts = null;
        ts = GameObject.FindGameObjectsWithTag("racer");
        foreach(GameObject ua in ts)
        {
            if (com == 0) ((racerControl)ua.GetComponent(typeof(racerControl))).go();
            if (com == 1) generateRacePosBar(((racerControl)ua.GetComponent(typeof(racerControl))).id, ((racerControl)ua.GetComponent(typeof(racerControl))).racerID);
            if (com == 2) racerPos[((racerControl)ua.GetComponent(typeof(racerControl))).id] = ((racerControl)ua.GetComponent(typeof(racerControl))).racePos;
            if (com == 3) ((racerControl)ua.GetComponent(typeof(racerControl))).rank = racerRank[((racerControl)ua.GetComponent(typeof(racerControl))).id];
            if (com == 4 && ((racerControl)ua.GetComponent(typeof(racerControl))).id == id)
            {
                GameObject fx = (GameObject)Instantiate(((levelControl)GetComponent(typeof(levelControl))).shockwaveObj, ua.transform.position, new Quaternion(0, 0, 0, 0));
                ((particleControl)fx.GetComponent(typeof(particleControl))).setSize(3f, false);
                // finishRank is read before racerFinish increments it, so 0 here means this racer
                // finished first.
                if (finishRank > 0) ((racerControl)ua.GetComponent(typeof(racerControl))).endRace(0);
                else
                {
                    ((racerControl)ua.GetComponent(typeof(racerControl))).endRace(2);
                    winner = ((racerControl)ua.GetComponent(typeof(racerControl))).id;
                    winnerName = ((racerControl)ua.GetComponent(typeof(racerControl))).racerID;
                    winnerTrans = ua.transform;
                }
            }
            if (com == 5 && racerRank[((racerControl)ua.GetComponent(typeof(racerControl))).id] == 0)
            {
                ua.rigidbody.drag = 1f;
                ua.rigidbody.angularDrag = 1f;
                ua.rigidbody.mass = 0.5f;
                ((SphereCollider)ua.GetComponent(typeof(SphereCollider))).radius *= 2f;
                generatePartyPopper(ua.transform);
            }
        }
    }

    private void generatePartyPopper(Transform targetTrans)
    {
        ppTrans = targetTrans;
        ppTotal = 3;
    }

    private void generateRacePosBar(int id, string n)
    {
        GameObject rp = (GameObject)Instantiate(racePosBarObj, Vector3.zero, new Quaternion(0, 0, 0, 0));
        ((raceBarControl)rp.GetComponent(typeof(raceBarControl))).startUp(id, n);
        // updatePos and quitLevel walk all eight slots, so a bar must exist for each id 0-7.
        raceBar[id] = rp;
    }

    /// <summary>
    /// Gathers all eight scores, ranks them in eight passes, clears the exclusion marks for the
    /// next frame, moves the bars and pushes ranks back to the racers.
    /// </summary>
    public virtual void updatePos()
    {
        racerPos[0] = ((playerRacer)player.GetComponent(typeof(playerRacer))).racePos;
        racerCycle(2, 0);
        int i = 0;
        for (; i < 8; i++) findFurthest(i);
        racerExclusion = new int[8];
        for (int j = 0; j < (raceBar != null ? raceBar.Length : 0); j++) ((raceBarControl)raceBar[j].GetComponent(typeof(raceBarControl))).setPos(racerRank[j]);
        racerCycle(3, 0);
    }

    /// <summary>
    /// Gives `rank` to the highest score not yet excluded. Each new best is marked and the previous
    /// best unmarked, so only the final best stays excluded. A displaced id keeps a stale rank
    /// until a later pass overwrites it. Ties go to the lower id because the comparison is strict.
    /// Example: scores 5, 9, 7 give ids 1, 2, 0 ranks 0, 1, 2.
    /// </summary>
    private void findFurthest(int rank)
    {
        float farrest = -Mathf.Infinity;
        int id = -1;
        int i = 0;
        for (; i < 8; i++)
        {
            if (racerExclusion[i] == 0 && racerPos[i] > farrest)
            {
                farrest = racerPos[i];
                racerExclusion[i] = 1;
                racerRank[i] = rank;
                if (id > -1) racerExclusion[id] = 0;
                id = i;
            }
        }
    }

    public virtual float racerFinish(int id)
    {
        float hiya = 0;
        if (finishRank < 8)
        {
            // Example: the third finisher (finishRank 2) gets 99800; after all eight have
            // finished, calls return 0.
            hiya = 100000 - finishRank * 100;
            ((raceBarControl)raceBar[id].GetComponent(typeof(raceBarControl))).finish();
            if (id == 0)
            {
                ((virtualStickHandler)GetComponent(typeof(virtualStickHandler))).kill();
                if (finishRank > 0) ((playerRacer)player.GetComponent(typeof(playerRacer))).endRace(0);
                else
                {
                    ((playerRacer)player.GetComponent(typeof(playerRacer))).endRace(2);
                    winnerTrans = player.transform;
                    winner = 0;
                    winnerName = "SALA";
                }
            }
            else racerCycle(4, id);
            finishRank++;
            // Ends the race when all eight are done, or when seven are done and the player is
            // still ranked last; the player is then ended as a loser.
            if (finishRank == 7 && racerRank[0] == 7 || finishRank == 8)
            {
                finishRank = 8;
                if (racerRank[0] == 7) ((playerRacer)player.GetComponent(typeof(playerRacer))).endRace(0);
                finishRace();
            }
            ((finishLineControl)finishLineInst.GetComponent(typeof(finishLineControl))).racerFinished(finishRank);
        }
        return hiya;
    }

    /// <summary>
    /// Stops racing logic, shrinks every bar, and kills the timer only if it was created.
    /// </summary>
    public virtual void quitLevel()
    {
        racing = false;
        for (int g = 0; g < (raceBar != null ? raceBar.Length : 0); g++) ((raceBarControl)raceBar[g].GetComponent(typeof(raceBarControl))).kill();
        if ((bool)timerHUD) ((raceTimerControl)timerHUD.GetComponent(typeof(raceTimerControl))).kill();
        ((virtualStickHandler)GetComponent(typeof(virtualStickHandler))).kill();
    }

    private void finishRace()
    {
        ((musicControl)main.GetComponent(typeof(musicControl))).setFadeRate(20);
        ((musicControl)main.GetComponent(typeof(musicControl))).playMusic(11);
        ((levelControl)GetComponent(typeof(levelControl))).arrowCycle(1, 0);
        ((virtualStickHandler)GetComponent(typeof(virtualStickHandler))).kill();
        ((raceTimerControl)timerHUD.GetComponent(typeof(raceTimerControl))).counting = false;
        ((menuGameControl)menuGame.GetComponent(typeof(menuGameControl))).kill();
        ((playerControl)player.GetComponent(typeof(playerControl))).setTrail(false);
        ((swimSound)GameObject.Find("bubbleTrail2").GetComponent(typeof(swimSound))).isOn = false;
        // Restarts the state machine at the ending sequence; this also stops updatePos.
        state = 10;
        stateCounter = 0;
    }

    /// <summary>
    /// l is playerRacer's new lap number. With lapTotal 3: 2 shows "LAP 2", 3 shows "FINAL LAP" and
    /// starts final-lap music, and 4 shows "FINISH!" and stops the timer.
    /// </summary>
    public virtual void newLap(int l)
    {
        lap++;
        string lapNumber = l.ToString();
        string lapText = "LAP " + lapNumber;
        string textColor = "yellow";
        float textSize = 3;
        float textHeight = 0.25f;
        if (l == lapTotal)
        {
            lapText = "FINAL LAP";
            ((musicControl)main.GetComponent(typeof(musicControl))).playFinalLap();
        }
        if (l > lapTotal)
        {
            lapText = "FINISH!";
            textSize = 4.2f;
            textHeight = 0.75f;
            ((raceTimerControl)timerHUD.GetComponent(typeof(raceTimerControl))).counting = false;
        }
        ((levelControl)GetComponent(typeof(levelControl))).createText(lapText, 0.5f, textHeight, 1, textSize, 60, "middle", 40, textColor, 0);
    }
}
