/*
 * Runs one stage of the game from load to exit. Awake and Start read the level number and saved
 * progress from the mainControl component on the object tagged Main, then pick the zone, music and
 * frenzy mode and let levelSetup build the stage before that component is removed. Update drives
 * two counter-based state machines: spawnState spawns and respawns the player, and levelState runs
 * the intro text, the completion and scoring sequence and the final scene change. Other objects
 * report play events through public methods such as destroyPlayer, enterExit, consumeJellyfish,
 * consumeCoin and checkPointPassed. The many Cycle methods find every object with one tag and send
 * each the same numbered command, so a respawn, a death or god mode reaches all enemies and props
 * at once. When isRace is not 0, Awake and Update do nothing and Start only builds the in-game
 * menu and the optional logo.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Sits on the same object as levelSetup, virtualStickHandler and, in race mode, raceControl, and
/// reaches each of them through GetComponent on itself.
/// </summary>
[Serializable]
public class levelControl : MonoBehaviour
{
    /// <summary>
    /// The public GameObject fields are prefabs passed to Instantiate; the private GameObject
    /// fields next to them hold the live instances made from those prefabs.
    /// </summary>
    public GameObject parGo;
    public GameObject axoFallObj;
    public GameObject logoObj;
    public GameObject jellyfishIconObj;
    public GameObject jellyfishHUDObj;
    public GameObject coinHUDObj;
    public GameObject timerObj;
    /// <summary>
    /// Created by generateHUD only on stages 1 to 35, so each use goes through a Unity bool test
    /// first.
    /// </summary>
    private GameObject timerHUD;
    public GameObject infoBoxObj;
    public GameObject targetObj;
    public GameObject coinObj;
    public GameObject livesObj;
    /// <summary>
    /// Created by generateHUD only when livesOn is true, so each use is guarded by a bool test.
    /// </summary>
    private GameObject livesHUD;
    public GameObject rivalObj;
    /// <summary>
    /// Spawned only on stage 35, and every use of it is inside a levelCurrent == 35 check.
    /// </summary>
    private GameObject rival;
    private GameObject coinHUD;
    public GameObject enemyExplodeObj;
    public GameObject playerObj;
    public GameObject playerExplodeObj;
    public GameObject textHolderObj;
    public GameObject shockwaveObj;
    public GameObject screenCoverObj;
    public GameObject menuGameObj;
    public GameObject menuSelectObj;
    public Texture springBlobMobileTexture;
    /// <summary>
    /// Made in Start at (0, 14, 0) in both modes; it is told about each respawn and death, and
    /// enterExit and finishEvent kill it.
    /// </summary>
    private GameObject menuGame;
    /// <summary>
    /// The current player. destroyPlayer and finishEvent(1) destroy it, and respawn replaces it, so
    /// code that runs after finishEvent(1) looks the Player tag up again instead of using this
    /// field.
    /// </summary>
    private GameObject player;
    private GameObject cam;
    private GameObject main;
    /// <summary>
    /// Rises by 10 per second while spawnState is above 0. Starting at -12 means the first spawn
    /// cannot happen until it reaches 5, which is 1.7 seconds after load at the earliest.
    /// </summary>
    private float spawnCounter = -12f;
    /// <summary>
    /// 0 is idle, 1 waits for the camera to reach startingPos, 2 waits to hand over control, 3
    /// pauses before sending the camera back, and 5 pauses before an in-place respawn.
    /// </summary>
    private int spawnState = 1;
    /// <summary>
    /// Stays true until the first respawn. It hides TRY AGAIN on that spawn and, on stage 36,
    /// limits removal of the bubble audio to that one spawn.
    /// </summary>
    private bool initialSpawn = true;
    public bool camFollow = false;
    /// <summary>
    /// Where spawnState 1 places the player. checkPointPassed moves it forward, and stage 35 sets
    /// it to the origin.
    /// </summary>
    public Vector3 startingPos;
    /// <summary>
    /// Death position that destroyPlayer stores, used by the in-place respawn of spawnState 5.
    /// </summary>
    private Vector3 livesPos;
    /// <summary>
    /// Last info box command shown. removeInfoBox shows it again while the message still has pages
    /// left.
    /// </summary>
    private int infoReady = 0;
    /// <summary>
    /// Rises by 25 per second while levelState is above 0 and is reset to 0 on each state change,
    /// so a threshold of 25 means one second in the current state.
    /// </summary>
    private float levelCounter = 0;
    /// <summary>
    /// 1 is the title pending, 2 waits for GO, 5 means the exit was reached, 6 is scoring, 7 and 8
    /// are pauses before the continue prompt, 10 is leaving the stage, and 0 is idle.
    /// </summary>
    private int levelState = 1;
    /// <summary>
    /// 0 is the tutorial and 1 to 36 are stages. It is copied from mainControl in Awake and left at
    /// 1 in race mode.
    /// </summary>
    private int levelCurrent = 1;
    /// <summary>
    /// Set from levelCurrent in Start (1 to 4) and passed to levelSetup.generateLevel.
    /// </summary>
    public int zone = 1;
    private int levelTotal = 1;
    private string levelCurrentStr;
    /// <summary>
    /// Highest checkpoint progress reached so far. Starting at -1 lets checkpoint 0 count as new.
    /// </summary>
    private int checkPointCurrent = -1;
    private bool coinCollected = false;
    /// <summary>
    /// Includes jellyfish already saved from earlier runs, which generateHUD adds when it builds
    /// the HUD.
    /// </summary>
    private int jellyfishCollected = 0;
    /// <summary>
    /// Six 0/1 flags, one per jellyfish on the stage. They are read from mainControl in Awake and
    /// written back only on a new best score.
    /// </summary>
    private int[] jellyScore;
    /// <summary>
    /// Set by finishEvent(3). Once true, skyCycle(0) stops killing skies.
    /// </summary>
    private bool worldChanged = false;
    /// <summary>
    /// Frames left before setFreeze's pause ends and Time.timeScale goes back to 1.
    /// </summary>
    private int freezeCurrent = 0;
    /// <summary>
    /// 0 is a normal run. 1 means frenzy is set up but nobody has spawned yet, and respawn turns it
    /// into 2 after the first spawn.
    /// </summary>
    public int frenzy = 0;
    public bool infoBoxOn = false;
    /// <summary>
    /// Page index inside the current info message. A value of 0 means the message is finished, or
    /// is at its first page.
    /// </summary>
    private int infoCurrent = 0;
    /// <summary>
    /// Makes the frenzy info of finishEvent(4) show at most once. Start sets it in advance when a
    /// frenzy charge was used.
    /// </summary>
    private bool frenzyInfoShown = false;
    private UnityScript.Lang.Array[] dragonData;
    /// <summary>
    /// Highest tutorial event shown so far. Starting at -1 lets event 0 fire once, and events only
    /// fire in rising order.
    /// </summary>
    private int tutCurrent = -1;
    /// <summary>
    /// Counts tutorial spawns that hand over control; from the second one on, a spike hint is
    /// shown.
    /// </summary>
    private int spikeDeathCounter = 0;
    /// <summary>
    /// Set to 22 on stage 36 and counted down in updateLevel while it pushes the player.
    /// </summary>
    private float finalStageCounter = 0;
    /// <summary>
    /// Copied from mainControl in Awake; 0 selects the click wording and the race unlock flags, any
    /// other value the touch wording.
    /// </summary>
    private int isMobile = 0;
    /// <summary>
    /// Read from mainControl in Start, but only on non-frenzy stages above 0, so frenzy stages and
    /// the tutorial never use lives.
    /// </summary>
    private bool livesOn = false;
    private int lives = 0;
    /// <summary>
    /// Any value other than 0 skips the stage logic in Awake, Start and Update.
    /// </summary>
    public int isRace = 0;
    
    public virtual void Awake ()
    {
        // Both lookups also run in race mode, because Start, the menu and the text methods use cam
        // and main either way.
        cam = GameObject.FindWithTag("MainCamera");
        main = GameObject.FindWithTag("Main");
        if (isRace == 0)
        {
            isMobile = ((mainControl) main.GetComponent(typeof(mainControl))).isMobile;
            levelCurrent = ((mainControl) main.GetComponent(typeof(mainControl))).levelCurrent;
            // Makes objects on layer 10 pass through each other for the rest of the scene.
            Physics.IgnoreLayerCollision(10, 10);
            // The tutorial has no saved jellyfish, so it gets six zero flags that generateHUD and
            // consumeJellyfish can still index.
            if (levelCurrent > 0)
            {
                jellyScore = ((mainControl) main.GetComponent(typeof(mainControl))).getJellyScore(levelCurrent);
            }
            else
            {
                jellyScore = new int[] {0, 0, 0, 0, 0, 0};
            }
            ((mainControl) main.GetComponent(typeof(mainControl))).fade(true);
        }
    }
    
    public virtual void Start ()
    {
        // The in-game menu object is built in both modes, before the race check.
        Vector3 pos = new Vector3(0, 14, 0);
        menuGame = (GameObject) Instantiate(menuGameObj, pos, transform.rotation);
        if (isRace == 0)
        {
            levelCurrentStr = string.Empty;
            // Pads the number to two digits for the title: 7 becomes "07", while 12 stays "12".
            if (levelCurrent < 10)
            {
                levelCurrentStr = levelCurrentStr+"0";
            }
            levelCurrentStr = levelCurrentStr+levelCurrent.ToString();
            // Frenzy stages start with frenzy 1 and skip the else branch, so livesOn stays false
            // and they get no lives HUD.
            if (levelCurrent == 10 || levelCurrent == 20 || levelCurrent == 30 || levelCurrent == 35 || levelCurrent == 36)
            {
                frenzy = 1;
            }
            else
            {
                if (levelCurrent > 0)
                {
                    livesOn = ((mainControl) main.GetComponent(typeof(mainControl))).livesOn;
                }
                if (livesOn)
                {
                    lives = ((mainControl) main.GetComponent(typeof(mainControl))).lives;
                }
            }
            // A used frenzy charge turns frenzy on for any stage and marks the frenzy info as
            // seen, so finishEvent(4) shows nothing afterwards.
            if (((mainControl) main.GetComponent(typeof(mainControl))).frenzyChargeUsed)
            {
                frenzy = 1;
                frenzyInfoShown = true;
            }
            // The four ranges cover every level: stage 0 is in zone 1, stage 24 in zone 3, and
            // stages 31 to 36 in zone 4.
            if (levelCurrent <= 10)
            {
                zone = 1;
            }
            if (levelCurrent >= 11 && levelCurrent <= 20)
            {
                zone = 2;
            }
            if (levelCurrent >= 21 && levelCurrent <= 30)
            {
                zone = 3;
            }
            if (levelCurrent >= 31)
            {
                zone = 4;
            }
            if (levelCurrent > 0)
            {
                int[] itemArr;
                // One music track per stage, indexed by levelCurrent - 1, so stage 1 reads entry 0
                // and stage 36 the last of the 36 entries. The tutorial plays track 10 instead.
                itemArr = new int[] {1, 1, 2, 2, 1, 1, 2, 2, 1, 1, 4, 4, 3, 3, 4, 4, 3, 3, 4, 4, 6, 6, 5, 5, 6, 6, 5, 5, 7, 7, 2, 4, 6, 7, 3, 9};
                ((musicControl) main.GetComponent(typeof(musicControl))).playMusic(itemArr[levelCurrent - 1]);
            }
            else
            {
                ((musicControl) main.GetComponent(typeof(musicControl))).playMusic(10);
            }
            // Every stage except 35 is built by levelSetup. Stage 35 instead removes the named
            // mesh objects, switches the camera to infinite mode, spawns the rival and builds only
            // a background.
            if (levelCurrent != 35)
            {
                ((levelSetup) GetComponent(typeof(levelSetup))).generateLevel(levelCurrent, zone, frenzy);
                // Copied here because the levelSetup component is destroyed at the end of Start.
                dragonData = ((levelSetup) GetComponent(typeof(levelSetup))).dragonData;
                // dragonCycle(3) links each dragon to the type-1 trigger with its id, and
                // treeCycle(2) turns trees toward startingPos; both need generateLevel to have
                // created those objects.
                dragonCycle(3, 0);
                treeCycle(2);
                // On the very first tutorial load, with nothing unlocked, one level is marked
                // unlocked and saved at once.
                if (levelCurrent == 0 && ((mainControl) main.GetComponent(typeof(mainControl))).levelsUnlocked == 0)
                {
                    ((mainControl) main.GetComponent(typeof(mainControl))).levelsUnlocked = 1;
                    ((mainControl) main.GetComponent(typeof(mainControl))).saveData();
                }
            }
            else
            {
                // The player spawns at the origin on this stage, since no level generation sets a
                // start point here.
                startingPos = Vector3.zero;
                Destroy(GameObject.Find("edgeBlock"));
                Destroy(GameObject.Find("meshBuilding"));
                Destroy(GameObject.Find("meshTile"));
                Destroy(GameObject.Find("meshCollider"));
                Destroy(GameObject.Find("meshDeadlyCollider"));
                Destroy(GameObject.Find("meshGrass"));
                Destroy(GameObject.Find("meshSpike"));
                Destroy(GameObject.Find("meshPlatformEdge"));
                Destroy(GameObject.Find("meshFlower1"));
                Destroy(GameObject.Find("meshFlower2"));
                ((camControl) cam.GetComponent(typeof(camControl))).infiniteCam();
                Vector3 rivalPos;
                // The rival is placed 5 units along x from the origin spawn.
                rivalPos = new Vector3(5, 0, 0);
                rival = (GameObject) Instantiate(rivalObj, rivalPos, transform.rotation);
                ((levelSetup) GetComponent(typeof(levelSetup))).generateBackground(4);
            }
            // Stage 36 spawns the player right away instead of waiting for the camera.
            // finalStageCounter of 22 then makes updateLevel push the player for 22 / 25 = 0.88
            // seconds.
            if (levelCurrent == 36)
            {
                spawnState = 0;
                respawn(startingPos, 0);
                finalStageCounter = 22;
            }
            // With a frenzy charge in use, fireball colliders become triggers from the start, the
            // same as godActivate(true) does.
            if (((mainControl) main.GetComponent(typeof(mainControl))).frenzyChargeUsed)
            {
                fireballCycle(0);
            }
            // levelSetup is only needed to build the stage; nothing later in this class looks it
            // up again.
            Destroy((levelSetup) GetComponent(typeof(levelSetup)));
        }
        // When mainControl's ggg flag is set, a logo object is spawned at the origin and placed
        // with setPos(1), in race mode too.
        if (((mainControl) main.GetComponent(typeof(mainControl))).ggg)
        {
            GameObject thisLogo;
            thisLogo = (GameObject) Instantiate(logoObj, Vector3.zero, new Quaternion(0, 0, 0, 0));
            ((oddityControl) thisLogo.GetComponent(typeof(oddityControl))).setPos(1);
        }
    }
    
    /// <summary>
    /// Handles a player death. It clears the camera follow, sends command 1 to every tracked object
    /// type, spawns an explosion and removes the player. Then it chooses the next spawnState: 5
    /// respawns on the death spot when a life is left, and 3 returns to startingPos.
    /// </summary>
    public virtual void destroyPlayer ()
    {
        ((camControl) cam.GetComponent(typeof(camControl))).followTarget = 0;
        enemyCycle(1);
        treeCycle(1);
        suckerCycle(1);
        tweetCycle(1);
        snapperCycle(1);
        hairBallCycle(1);
        springBlobCycle(1);
        exitBubbleCycle(1);
        dragonCycle(1, 0);
        if (levelCurrent == 35)
        {
            ((rivalControl) rival.GetComponent(typeof(rivalControl))).playerRespawn(1);
        }
        if (levelCurrent == 36)
        {
            ((finalBossControl) GameObject.Find("god").GetComponent(typeof(finalBossControl))).playerRespawn(1);
        }
        ((menuGameControl) menuGame.GetComponent(typeof(menuGameControl))).playerRespawn(1);
        GameObject emitObj;
        emitObj = (GameObject) Instantiate(playerExplodeObj, player.transform.position, transform.rotation);
        Vector3 vel;
        // The explosion keeps 60% of the player's speed but only horizontally; for example, (10,
        // 4, -5) becomes (6, 0, -3).
        vel = player.GetComponent<Rigidbody>().velocity * 0.6f;
        vel.y = 0;
        ((ParticleEmitter) emitObj.GetComponent(typeof(ParticleEmitter))).worldVelocity = vel;
        // Stored before Destroy, because the object is gone afterwards; spawnState 5 respawns
        // here.
        livesPos = player.transform.position;
        Destroy(player);
        if (livesOn)
        {
            // Lives count down 3, 2, 1, 0 with in-place respawns. A death at 0 shows OUT OF LIVES
            // and falls back to the checkpoint, where spawnState 1 reloads lives from mainControl.
            if (lives > 0)
            {
                lives--;
                ((livesControl) livesHUD.GetComponent(typeof(livesControl))).updateLives(lives);
                spawnState = 5;
            }
            else
            {
                createText("OUT OF LIVES!", 0.5f, 0.3f, 1, 3, 60, "middle", 40, "red", 0);
                spawnState = 3;
            }
        }
        else
        {
            spawnState = 3;
        }
    }
    
    public virtual void Update ()
    {
        // In race mode all per-frame work is left to other components.
        if (isRace == 0)
        {
            updateLevel();
        }
    }
    
    /// <summary>
    /// Runs once per frame. It steps the spawn machine, then the level machine, then damps the
    /// player while an info box is open, counts down a hit freeze and applies the final-stage push.
    /// Each machine compares its counter with tick thresholds and resets the counter when it
    /// changes state, so every threshold counts from entry into that state.
    /// </summary>
    private void updateLevel ()
    {
        if (spawnState > 0)
        {
            // 10 ticks per second, so the threshold of 7 used by states 3 and 5 is 0.7 seconds.
            spawnCounter = spawnCounter + Time.deltaTime * 10;
            if (spawnState == 1)
            {
                float xFactor;
                float zFactor;
                float total;
                xFactor = startingPos.x - cam.transform.position.x;
                zFactor = startingPos.z - cam.transform.position.z;
                // Distance on the x-z plane only, so the camera's height has no effect.
                total = Mathf.Sqrt(xFactor * xFactor + zFactor * zFactor);
                // The spawn waits for the counter and for the camera to come within 7.75 units of
                // startingPos, so a slow camera delays it.
                if (total < 7.75f && spawnCounter >= 5)
                {
                    // Each return to startingPos reloads lives from mainControl, undoing lives
                    // spent since. livesHUD may not exist yet on the first spawn, which is why it
                    // is tested.
                    lives = ((mainControl) main.GetComponent(typeof(mainControl))).lives;
                    if ((bool) livesHUD)
                    {
                        ((livesControl) livesHUD.GetComponent(typeof(livesControl))).updateLives(lives);
                    }
                    respawn(startingPos, 0);
                    spawnState = 2;
                    spawnCounter = 0;
                }
            }
            // 1.1 seconds after the spawn, control is handed over and the timer starts on normal
            // stages; frenzy stages get neither here.
            if (spawnState == 2 && spawnCounter >= 11)
            {
                if (frenzy == 0)
                {
                    ((playerControl) player.GetComponent(typeof(playerControl))).gainControl();
                    ((LookAtMouse) player.GetComponent(typeof(LookAtMouse))).controlActive = true;
                    startTimer(true);
                    // In the tutorial, the first spawn counts 1 and shows nothing. The second
                    // shows box 17 and every later one box 18, each pausing mouse control until
                    // removeInfoBox finishes the message.
                    if (levelCurrent == 0)
                    {
                        spikeDeathCounter++;
                        if (spikeDeathCounter == 2)
                        {
                            generateInfoBox(17);
                            ((LookAtMouse) player.GetComponent(typeof(LookAtMouse))).controlActive = false;
                        }
                        if (spikeDeathCounter > 2)
                        {
                            generateInfoBox(18);
                            ((LookAtMouse) player.GetComponent(typeof(LookAtMouse))).controlActive = false;
                        }
                    }
                }
                // tutEvent(0) only shows the welcome box on the first spawn, because tutCurrent is
                // already 0 or higher after that.
                if (levelCurrent == 0)
                {
                    tutEvent(0);
                }
                spawnState = 0;
                spawnCounter = 0;
            }
            // After a death with no life to spend, this waits 0.7 seconds, sends the camera back
            // to startingPos, and leaves state 1 to wait for it to arrive.
            if (spawnState == 3 && spawnCounter >= 7)
            {
                spawnState = 1;
                spawnCounter = 0;
                ((camControl) cam.GetComponent(typeof(camControl))).setPos(startingPos, 1);
            }
            // After a death with a life to spend, god mode first makes the danger colliders
            // triggers, then the new player appears on the death spot with setupGod.
            if (spawnState == 5 && spawnCounter >= 7)
            {
                godActivate(true);
                ((camControl) cam.GetComponent(typeof(camControl))).setPos(livesPos, 1);
                respawn(livesPos, 1);
                spawnState = 2;
                spawnCounter = 0;
            }
        }
        if (levelState > 0)
        {
            // 25 ticks per second, so a threshold of 25 is one second.
            levelCounter = levelCounter + Time.deltaTime * 25;
            // One second after load the stage title appears. Control type 1 also starts the
            // virtual stick now.
            if (levelState == 1 && levelCounter >= 25)
            {
                string txt;
                txt = "STAGE "+levelCurrentStr;
                if (levelCurrent == 0)
                {
                    txt = "TUTORIAL";
                }
                if (levelCurrent == 36)
                {
                    txt = "FINAL STAGE";
                }
                createText(txt, 0.5f, 0.4f, 1, 3, 45, "middle", 40, "blue", 0);
                levelState = 2;
                levelCounter = 0;
                GameObject.Find("fx_textAppear").audio.Play();
                int controlType;
                controlType = ((mainControl) main.GetComponent(typeof(mainControl))).controlType;
                if (controlType == 1)
                {
                    ((virtualStickHandler) GetComponent(typeof(virtualStickHandler))).startUp();
                }
            }
            // GO comes 1.68 seconds after the title on normal stages, and createGo sets levelState
            // to 0. On frenzy stages the state stays at 2 here.
            if (levelState == 2 && levelCounter >= 42)
            {
                if (frenzy == 0)
                {
                    createGo(true);
                }
            }
            // 0.6 seconds after the exit, the completion text appears and the saved coin and
            // jellyfish icons fly out. They start from the exit bubble, or from the Player-tagged
            // object on frenzy stages.
            if (levelState == 5 && levelCounter >= 15)
            {
                string txt;
                txt = "STAGE "+levelCurrentStr;
                if (levelCurrent == 0)
                {
                    txt = "TUTORIAL";
                }
                createText(txt, 0.5f, 0.75f, 1, 3, 40, "middle", 50, "blue", 0);
                createText("COMPLETE!", 0.5f, 0.85f, 1, 3, 25, "middle", 50, "green", 0);
                levelState = 6;
                levelCounter = 0;
                GameObject.Find("fx_textAppear").audio.Play();
                if (coinCollected)
                {
                    Vector3 pos;
                    pos = new Vector3();
                    if (frenzy == 0)
                    {
                        pos = GameObject.FindWithTag("exitBubble").transform.position;
                    }
                    else
                    {
                        pos = GameObject.FindWithTag("Player").transform.position;
                    }
                    pos.y = -3;
                    GameObject coin;
                    coin = (GameObject) Instantiate(coinObj, pos, transform.rotation);
                    ((coinControl) coin.GetComponent(typeof(coinControl))).setType(4, 0);
                }
                if (jellyfishCollected > 0)
                {
                    Vector3 pos;
                    pos = new Vector3();
                    if (frenzy == 0)
                    {
                        pos = GameObject.FindWithTag("exitBubble").transform.position;
                    }
                    else
                    {
                        pos = GameObject.FindWithTag("Player").transform.position;
                    }
                    float div;
                    // Integer division spaces the icons around a circle: 6 jellyfish gives 60
                    // degrees each, and 7 gives 51. The branch only runs when jellyfishCollected
                    // is above 0.
                    div = 360 / jellyfishCollected;
                    int iii = 0;
                    for (; iii < jellyfishCollected; iii++)
                    {
                        GameObject holder;
                        holder = (GameObject) Instantiate(jellyfishIconObj, pos, transform.rotation);
                        ((jellyfishIconControl) holder.GetComponent(typeof(jellyfishIconControl))).setPos(pos, iii, div);
                    }
                }
            }
            // Scoring starts 2.2 seconds after the completion text. Stage 36 skips scoring and
            // just waits 30 ticks.
            if (levelState == 6)
            {
                if (levelCurrent < 36)
                {
                    if (levelCounter >= 55)
                    {
                        bool scoreOK;
                        scoreOK = false;
                        int total;
                        // Each jellyfish is worth 10 and the coin 40, so six jellyfish plus the
                        // coin make exactly 100; four jellyfish and the coin give 80.
                        total = jellyfishCollected * 10;
                        if (coinCollected)
                        {
                            total = total + 40;
                        }
                        // The next level unlocks only on a first clear; for example, clearing
                        // stage 7 with levelsUnlocked at 7 calls unlockLevel(8). Race flags for
                        // stages 5, 15, 25 and 34 are set only in this branch and only when
                        // isMobile is 0.
                        if (((mainControl) main.GetComponent(typeof(mainControl))).levelsUnlocked < levelCurrent + 1)
                        {
                            ((mainControl) main.GetComponent(typeof(mainControl))).unlockLevel(levelCurrent + 1);
                            scoreOK = true;
                            if (isMobile == 0)
                            {
                                bool raceSave;
                                raceSave = false;
                                if (levelCurrent == 5)
                                {
                                    ((mainControl) main.GetComponent(typeof(mainControl))).races[0] = 1;
                                    raceSave = true;
                                }
                                if (levelCurrent == 15)
                                {
                                    ((mainControl) main.GetComponent(typeof(mainControl))).races[1] = 1;
                                    raceSave = true;
                                }
                                if (levelCurrent == 25)
                                {
                                    ((mainControl) main.GetComponent(typeof(mainControl))).races[2] = 1;
                                    raceSave = true;
                                }
                                if (levelCurrent == 34)
                                {
                                    ((mainControl) main.GetComponent(typeof(mainControl))).races[3] = 1;
                                    raceSave = true;
                                }
                                if (raceSave)
                                {
                                    ((mainControl) main.GetComponent(typeof(mainControl))).saveData();
                                }
                            }
                        }
                        // A new best stores the score, the jellyfish flags and, if collected, the
                        // coin. Otherwise resetJellyScore is called for the stage. The tutorial is
                        // never stored.
                        if (levelCurrent > 0)
                        {
                            if (total > ((mainControl) main.GetComponent(typeof(mainControl))).scores[levelCurrent])
                            {
                                ((mainControl) main.GetComponent(typeof(mainControl))).scores[levelCurrent] = total;
                                ((mainControl) main.GetComponent(typeof(mainControl))).setJellyScore(levelCurrent, jellyScore);
                                if (coinCollected)
                                {
                                    ((mainControl) main.GetComponent(typeof(mainControl))).coins[levelCurrent] = 1;
                                }
                                scoreOK = true;
                            }
                            else
                            {
                                ((mainControl) main.GetComponent(typeof(mainControl))).resetJellyScore(levelCurrent);
                            }
                        }
                        string scoreTxt;
                        scoreTxt = string.Empty;
                        scoreTxt = scoreTxt+total.ToString();
                        scoreTxt = scoreTxt+"%";
                        string finTxtColor;
                        finTxtColor = "yellow";
                        // A score of 100 counts the stages 1 to 35 that hold 100. Awards 9, 10 and
                        // 11 unlock at 5, 15 and 35 such stages, each check nested in the one
                        // before.
                        if (total == 100)
                        {
                            finTxtColor = "special";
                            GameObject.Find("fx_bonus3").audio.Play();
                            if (levelCurrent > 0)
                            {
                                int totalPerfect;
                                totalPerfect = 0;
                                int zz;
                                for (zz = 1; zz < 36; zz++)
                                {
                                    if (((mainControl) main.GetComponent(typeof(mainControl))).scores[zz] == 100)
                                    {
                                        totalPerfect++;
                                    }
                                }
                                if (totalPerfect >= 5)
                                {
                                    ((mainControl) main.GetComponent(typeof(mainControl))).unlockAward(9);
                                    if (totalPerfect >= 15)
                                    {
                                        ((mainControl) main.GetComponent(typeof(mainControl))).unlockAward(10);
                                        if (totalPerfect >= 35)
                                        {
                                            ((mainControl) main.GetComponent(typeof(mainControl))).unlockAward(11);
                                        }
                                    }
                                }
                            }
                            // Party poppers come from the Player-tagged object on frenzy stages
                            // without a used charge, and otherwise from the chosen exit bubble.
                            if (frenzy > 0 && ! ((mainControl) main.GetComponent(typeof(mainControl))).frenzyChargeUsed)
                            {
                                ((axoFallControl) GameObject.FindWithTag("Player").GetComponent(typeof(axoFallControl))).startPartyPoppers();
                            }
                            else
                            {
                                exitBubbleCycle(3);
                            }
                        }
                        else
                        {
                            GameObject.Find("fx_bonus2").audio.Play();
                        }
                        createText("SCORE:", 0.5f, 0.72f, 1, 2.8f, 25, "middle", 0, "blue", 0);
                        createText(scoreTxt, 0.5f, 0.845f, 1, 4.75f, 25, "middle", 0, finTxtColor, 0);
                        levelState = 7;
                        levelCounter = 0;
                        // The save happens only when something changed, meaning a first clear or a
                        // new best.
                        if (scoreOK)
                        {
                            ((mainControl) main.GetComponent(typeof(mainControl))).saveData();
                        }
                        // The timer still exists here because enterExit(0) calls removeHUD(0),
                        // which leaves it alone.
                        if ((bool) timerHUD)
                        {
                            ((timerControl) timerHUD.GetComponent(typeof(timerControl))).finish(levelCurrent);
                        }
                    }
                }
                else
                {
                    if (levelCounter >= 30)
                    {
                        levelState = 7;
                        levelCounter = 0;
                    }
                }
            }
            // State 7 is a 0.8 second pause before the achievement check.
            if (levelState == 7 && levelCounter >= 20)
            {
                levelState = 8;
                levelCounter = 0;
            }
            // While any achievement box of type 0 is present, the counter is held at 0. The prompt
            // appears only once they are gone and 0.2 seconds more have passed.
            if (levelState == 8)
            {
                int achievementCount;
                achievementCount = 0;
                GameObject[] achievements;
                achievements = null;
                achievements = GameObject.FindGameObjectsWithTag("achievement");
                GameObject thisAchievement;
                GameObject[] tempList;
                int i7 = 0;
                tempList = achievements;
                for (; i7 < tempList.Length; i7++)
                {
                    thisAchievement = tempList[i7];
                    if (((acBoxControl) thisAchievement.GetComponent(typeof(acBoxControl))).type == 0)
                    {
                        achievementCount++;
                    }
                }
                if (achievementCount == 0)
                {
                    if (levelCounter >= 5)
                    {
                        // On frenzy stages without a used charge, finishEvent(1) replaced the
                        // player, so the field is refreshed from the Player tag before its
                        // position is read.
                        if (frenzy > 0 && ! ((mainControl) main.GetComponent(typeof(mainControl))).frenzyChargeUsed)
                        {
                            player = GameObject.FindWithTag("Player");
                        }
                        if (isMobile == 0)
                        {
                            // extra 6 marks the prompt so that textCycle(2) can remove just this
                            // text.
                            createText("CLICK TO CONTINUE", player.transform.position.x, player.transform.position.z, 0, 2.5f, 30, "middle", 0, "yellow", 6);
                        }
                        else
                        {
                            createText("TAP TO CONTINUE", player.transform.position.x, player.transform.position.z, 0, 2.5f, 30, "middle", 0, "yellow", 6);
                        }
                        // Arms the tap on the player's LookAtMouse: 1 on normal stages and 2 on
                        // frenzy stages.
                        if (frenzy == 0)
                        {
                            ((LookAtMouse) player.GetComponent(typeof(LookAtMouse))).tapPlayer = 1;
                        }
                        else
                        {
                            ((LookAtMouse) player.GetComponent(typeof(LookAtMouse))).tapPlayer = 2;
                        }
                        GameObject.Find("fx_textAppear").audio.Play();
                        levelState = 0;
                        levelCounter = 0;
                    }
                }
                else
                {
                    levelCounter = 0;
                }
            }
            // Closing the stage takes 16 ticks (0.64 seconds) on normal stages and 8 ticks (0.32
            // seconds) whenever frenzy is above 0. Then the destination is set on mainControl and
            // the fade-out starts.
            if (levelState == 10)
            {
                if ((levelCounter >= 16 && frenzy == 0 && ! ((mainControl) main.GetComponent(typeof(mainControl))).frenzyChargeUsed) || (levelCounter >= 8 && frenzy > 0) || (((mainControl) main.GetComponent(typeof(mainControl))).frenzyChargeUsed && levelCounter >= 16))
                {
                    levelState = 0;
                    levelCounter = 0;
                    // Stage 30 goes to scene 12 while progress is below 2, and stage 35 goes to
                    // scene 11 while progress is below 3. The tutorial uses subscene 0 once two
                    // levels are unlocked. Everything else, stage 36 included, goes to scene 1
                    // subscene 1.
                    if (levelCurrent != 30 && levelCurrent != 35)
                    {
                        if (levelCurrent != 0)
                        {
                            ((mainControl) main.GetComponent(typeof(mainControl))).gotoScene = 1;
                            ((mainControl) main.GetComponent(typeof(mainControl))).gotoSubScene = 1;
                        }
                        else
                        {
                            if (((mainControl) main.GetComponent(typeof(mainControl))).levelsUnlocked < 2)
                            {
                                ((mainControl) main.GetComponent(typeof(mainControl))).gotoScene = 1;
                                ((mainControl) main.GetComponent(typeof(mainControl))).gotoSubScene = 1;
                            }
                            else
                            {
                                ((mainControl) main.GetComponent(typeof(mainControl))).gotoScene = 1;
                                ((mainControl) main.GetComponent(typeof(mainControl))).gotoSubScene = 0;
                            }
                        }
                    }
                    else
                    {
                        if (levelCurrent == 30)
                        {
                            if (((mainControl) main.GetComponent(typeof(mainControl))).progress < 2)
                            {
                                ((mainControl) main.GetComponent(typeof(mainControl))).gotoScene = 12;
                                ((mainControl) main.GetComponent(typeof(mainControl))).gotoSubScene = 0;
                            }
                            else
                            {
                                ((mainControl) main.GetComponent(typeof(mainControl))).gotoScene = 1;
                                ((mainControl) main.GetComponent(typeof(mainControl))).gotoSubScene = 1;
                            }
                        }
                        if (levelCurrent == 35)
                        {
                            if (((mainControl) main.GetComponent(typeof(mainControl))).progress < 3)
                            {
                                ((mainControl) main.GetComponent(typeof(mainControl))).gotoScene = 11;
                                ((mainControl) main.GetComponent(typeof(mainControl))).gotoSubScene = 0;
                            }
                            else
                            {
                                ((mainControl) main.GetComponent(typeof(mainControl))).gotoScene = 1;
                                ((mainControl) main.GetComponent(typeof(mainControl))).gotoSubScene = 1;
                            }
                        }
                    }
                    ((mainControl) main.GetComponent(typeof(mainControl))).fade(false);
                }
            }
        }
        // While an info box is open, the player's velocity decays toward zero by deltaTime * 8 of
        // itself per frame, which is about 13% per frame at 60 fps.
        if (infoBoxOn && (bool) player)
        {
            player.GetComponent<Rigidbody>().velocity = player.GetComponent<Rigidbody>().velocity + (Vector3.zero - player.GetComponent<Rigidbody>().velocity) *(Time.deltaTime * 8);
        }
        // Counts frames, not time, because Time.deltaTime is 0 while timeScale is 0 but Update
        // still runs.
        if (freezeCurrent > 0)
        {
            freezeCurrent--;
            if (freezeCurrent == 0)
            {
                Time.timeScale = 1;
            }
        }
        // The final-stage push runs for 22 ticks at 25 per second. Above 9 (about 0.52 seconds) it
        // blows toward negative z, then for the last 0.36 seconds toward positive z.
        if (finalStageCounter > 0)
        {
            finalStageCounter -= Time.deltaTime * 25;
            if (finalStageCounter > 9)
            {
                ((playerControl) player.GetComponent(typeof(playerControl))).blow(new Vector3(-105, 0, -30));
            }
            else
            {
                ((playerControl) player.GetComponent(typeof(playerControl))).blow(new Vector3(-105, 0, 40));
            }
            if (finalStageCounter <= 0)
            {
                finalStageCounter = 0;
            }
        }
    }
    
    /// <summary>
    /// Shows GO!, ends the intro state, and reveals the arrows with ids 0 and 9. When com is true
    /// it also builds the HUD, but not on stage 36.
    /// </summary>
    public virtual void createGo (bool com)
    {
        createText("GO!", 0.5f, 0.4f, 1, 5, 100, "middle", 20, "blue", 0);
        levelState = 0;
        levelCounter = 0;
        arrowCycle(0, 0);
        arrowCycle(0, 9);
        if (com && levelCurrent < 36)
        {
            generateHUD();
        }
    }
    
    /// <summary>
    /// Spawns an enemy explosion without sound: the copy has its soundControl and AudioSource
    /// removed, so finishEvent(0) can blow up many enemies at once without stacking sounds.
    /// </summary>
    private void createEnemyExplode (Vector3 exPos)
    {
        Quaternion rot;
        rot = new Quaternion(0, 0, 0, 0);
        GameObject holder;
        holder = (GameObject) Instantiate(enemyExplodeObj, exPos, rot);
        Destroy((soundControl) holder.GetComponent(typeof(soundControl)));
        Destroy((AudioSource) holder.GetComponent(typeof(AudioSource)));
    }
    
    /// <summary>
    /// Creates a player at pPos facing the initialDir object, then resets the world: every trigger
    /// is re-enabled and each object type gets command 0. type 1 is the in-place respawn after a
    /// lost life; it adds setupGod and leaves dragons and crumblers as they are.
    /// </summary>
    private void respawn (Vector3 pPos, int type)
    {
        Quaternion rot;
        rot = GameObject.Find("initialDir").transform.rotation;
        player = (GameObject) Instantiate(playerObj, pPos, rot);
        ((playerControl) player.GetComponent(typeof(playerControl))).setType(frenzy, levelCurrent);
        if (type == 1)
        {
            ((playerControl) player.GetComponent(typeof(playerControl))).setupGod();
        }
        // The first spawn passes frenzy 1 to setType, and every later spawn passes 2.
        if (frenzy == 1)
        {
            frenzy = 2;
        }
        ((camControl) cam.GetComponent(typeof(camControl))).playerRespawn();
        triggerCycle(1, 0);
        enemyCycle(0);
        suckerCycle(0);
        treeCycle(0);
        tweetCycle(0);
        snapperCycle(0);
        springBlobCycle(0);
        exitBubbleCycle(0);
        hairBallCycle(0);
        if (type == 0)
        {
            dragonCycle(0, 0);
            crumblerCycle(0);
        }
        if (levelCurrent == 35)
        {
            ((rivalControl) rival.GetComponent(typeof(rivalControl))).playerRespawn(0);
        }
        if (levelCurrent == 36)
        {
            ((finalBossControl) GameObject.Find("god").GetComponent(typeof(finalBossControl))).playerRespawn(0);
            if (initialSpawn)
            {
                // Only on stage 36's first spawn is the AudioSource of OBJ_bubble removed.
                Destroy(GameObject.Find("OBJ_bubble").audio);
            }
        }
        ((menuGameControl) menuGame.GetComponent(typeof(menuGameControl))).playerRespawn(0);
        // TRY AGAIN shows from the second spawn on, at a different screen height in the tutorial.
        if (! initialSpawn)
        {
            if (levelCurrent > 0)
            {
                createText("TRY AGAIN!", 0.5f, 0.7f, 1, 3, 60, "middle", 40, "blue", 0);
            }
            else
            {
                createText("TRY AGAIN!", 0.5f, 0.3f, 1, 3, 60, "middle", 40, "blue", 0);
            }
        }
        else
        {
            initialSpawn = false;
        }
    }
    
    /// <summary>
    /// Exit events by number. 0 means the exit was reached and starts the finish sequence. 1 means
    /// the player continued and the stage begins to close. 2 shrinks the player. 3 starts the
    /// finish sequence without the other clean-up.
    /// </summary>
    public virtual void enterExit (int com)
    {
        if (com == 0)
        {
            levelState = 5;
            suckerCycle(1);
            snapperCycle(3);
            ((menuGameControl) menuGame.GetComponent(typeof(menuGameControl))).kill();
            arrowCycle(1, 0);
            // Command 0 leaves the timer in place so scoring can call its finish.
            removeHUD(0);
            startTimer(false);
            if (frenzy > 0)
            {
                ((frenzyControl) player.GetComponent(typeof(frenzyControl))).frenzySoundPause(true);
            }
            if (levelCurrent == 0)
            {
                ((mainControl) main.GetComponent(typeof(mainControl))).unlockAward(0);
                ((musicControl) main.GetComponent(typeof(musicControl))).playMusic(0);
            }
        }
        if (com == 1)
        {
            // Normal stages, or any stage with a used charge, shrink the chosen exit bubble.
            // Frenzy stages without a used charge pass the tap on to the falling player object.
            if (frenzy == 0 || ((mainControl) main.GetComponent(typeof(mainControl))).frenzyChargeUsed)
            {
                exitBubbleCycle(2);
            }
            else
            {
                ((axoFallControl) player.GetComponent(typeof(axoFallControl))).tapped();
            }
            coinCycle(0);
            // The timer is only removed now, after state 6 has shown its finish.
            removeHUD(1);
            textCycle(1);
            // State 10 waits briefly and then picks the next scene in updateLevel.
            levelState = 10;
            levelCounter = 0;
        }
        if (com == 2)
        {
            ((playerControl) player.GetComponent(typeof(playerControl))).shrink();
        }
        if (com == 3)
        {
            levelState = 5;
        }
    }
    
    /// <summary>
    /// Builds the HUD when GO appears. Jellyfish already saved as collected show filled and are
    /// counted into jellyfishCollected, and a coin saved for the stage counts as collected, so the
    /// end score includes items from earlier runs.
    /// </summary>
    private void generateHUD ()
    {
        int iii = 0;
        for (; iii < 6; iii++)
        {
            GameObject jell;
            jell = (GameObject) Instantiate(jellyfishHUDObj, cam.transform.position, transform.rotation);
            bool g;
            g = false;
            if (jellyScore[iii] == 1)
            {
                g = true;
                jellyfishCollected++;
            }
            ((jellyfishHUD) jell.GetComponent(typeof(jellyfishHUD))).setType(g, iii, 0);
        }
        coinHUD = (GameObject) Instantiate(coinHUDObj, cam.transform.position, transform.rotation);
        if (((mainControl) main.GetComponent(typeof(mainControl))).coins[levelCurrent] == 1)
        {
            ((coinHUDControl) coinHUD.GetComponent(typeof(coinHUDControl))).collect(true);
            coinCollected = true;
        }
        // The timer exists only on stages 1 to 35.
        if (levelCurrent > 0 && levelCurrent < 36)
        {
            timerHUD = (GameObject) Instantiate(timerObj, transform.position, new Quaternion(0, 0, 0, 0));
            ((timerControl) timerHUD.GetComponent(typeof(timerControl))).startUp(0);
        }
        if (livesOn)
        {
            livesHUD = (GameObject) Instantiate(livesObj, cam.transform.position, new Quaternion(0, 0, 0, 0));
            ((livesControl) livesHUD.GetComponent(typeof(livesControl))).setType(0);
            ((livesControl) livesHUD.GetComponent(typeof(livesControl))).updateLives(lives);
        }
    }
    
    /// <summary>
    /// Spawns a screen cover at the camera and configures it by com: 1 is red, while 0, 2 and 3 are
    /// white with 0.85, 0.65 and 0.9. 4 and 5 differ only in the last setType flag.
    /// </summary>
    public virtual void screenFlash (int com)
    {
        GameObject cover;
        cover = (GameObject) Instantiate(screenCoverObj, cam.transform.position, transform.rotation);
        if (com == 0)
        {
            ((screenCoverControl) cover.GetComponent(typeof(screenCoverControl))).setType("white", 2, 0.85f, true);
        }
        if (com == 1)
        {
            ((screenCoverControl) cover.GetComponent(typeof(screenCoverControl))).setType("red", 2, 0.85f, true);
        }
        if (com == 2)
        {
            ((screenCoverControl) cover.GetComponent(typeof(screenCoverControl))).setType("white", 2, 0.65f, true);
        }
        if (com == 3)
        {
            ((screenCoverControl) cover.GetComponent(typeof(screenCoverControl))).setType("white", 2, 0.9f, true);
        }
        if (com == 4)
        {
            ((screenCoverControl) cover.GetComponent(typeof(screenCoverControl))).setType("white", 1, 1.0f, true);
        }
        if (com == 5)
        {
            ((screenCoverControl) cover.GetComponent(typeof(screenCoverControl))).setType("white", 1, 1.0f, false);
        }
    }
    
    /// <summary>
    /// Steps of the finish sequence by number. 2 hides the game UI and sets the camera's
    /// followTarget to 3. 0 blows up enemies. 1 clears the stage and swaps the player for an
    /// axoFallObj copy. 3 makes lava a trigger. 4 shows the frenzy info once.
    /// </summary>
    public virtual void finishEvent (int com)
    {
        if (com == 2)
        {
            ((menuGameControl) menuGame.GetComponent(typeof(menuGameControl))).kill();
            arrowCycle(1, 0);
            ((camControl) cam.GetComponent(typeof(camControl))).followTarget = 3;
            textCycle(1);
            removeHUD(0);
            startTimer(false);
        }
        if (com == 0)
        {
            enemyCycle(2);
            suckerCycle(2);
            tweetCycle(2);
            snapperCycle(2);
            crumblerCycle(1);
        }
        if (com == 1)
        {
            screenCoverCycle(1);
            Destroy(GameObject.Find("darkSwirl"));
            skyCycle(1);
            treeCycle(4);
            springBlobCycle(2);
            removableCycle();
            Destroy(GameObject.Find("meshBuilding"));
            Destroy(GameObject.Find("meshTile"));
            Destroy(GameObject.Find("meshCollider"));
            Destroy(GameObject.Find("meshDeadlyCollider"));
            Destroy(GameObject.Find("meshGrass"));
            Destroy(GameObject.Find("meshSpike"));
            Destroy(GameObject.Find("meshPlatformEdge"));
            Destroy(GameObject.Find("meshFlower1"));
            jellyfishCycle(2);
            coinCycle(0);
            lavaCycle(1);
            // meshLavaBottom is not present on every stage, so it is looked up before being
            // destroyed.
            if (GameObject.Find("meshLavaBottom"))
            {
                Destroy(GameObject.Find("meshLavaBottom"));
            }
            // Zones 3 and 4 keep meshFlower2.
            if (zone < 3)
            {
                Destroy(GameObject.Find("meshFlower2"));
            }
            GameObject playerHolder;
            // The falling object takes the player's position and rotation before the player is
            // destroyed.
            playerHolder = (GameObject) Instantiate(axoFallObj, player.transform.position, player.transform.rotation);
            Destroy(player);
            ((camControl) cam.GetComponent(typeof(camControl))).followTarget = 4;
        }
        if (com == 3)
        {
            worldChanged = true;
            lavaCycle(0);
        }
        if (com == 4)
        {
            // Frenzy help shows once per load and only for newer players. That means stages below
            // 31 before 11 levels are unlocked, stage 35 before 36 are unlocked, and stage 36
            // while progress is below 4.
            if (! frenzyInfoShown)
            {
                if (levelCurrent < 31)
                {
                    if (((mainControl) main.GetComponent(typeof(mainControl))).levelsUnlocked < 11)
                    {
                        generateInfoBox(1);
                    }
                }
                else
                {
                    if (levelCurrent == 35)
                    {
                        if (((mainControl) main.GetComponent(typeof(mainControl))).levelsUnlocked < 36)
                        {
                            generateInfoBox(2);
                        }
                    }
                    if (levelCurrent == 36)
                    {
                        if (((mainControl) main.GetComponent(typeof(mainControl))).progress < 4)
                        {
                            generateInfoBox(3);
                        }
                    }
                }
                frenzyInfoShown = true;
            }
        }
    }
    
    /// <summary>
    /// Starts or stops the timer HUD; it does nothing while the HUD does not exist.
    /// </summary>
    public virtual void startTimer (bool com)
    {
        if ((bool) timerHUD)
        {
            ((timerControl) timerHUD.GetComponent(typeof(timerControl))).counting = com;
        }
    }
    
    /// <summary>
    /// com 0 kills skies unless finishEvent(3) has changed the world. com 1 destroys warp
    /// backgrounds and any sky not on layer 0, and revives the layer 0 skies.
    /// </summary>
    public virtual void skyCycle (int com)
    {
        GameObject[] skies;
        skies = null;
        skies = GameObject.FindGameObjectsWithTag("sky");
        GameObject thisSky;
        int i9 = 0;
        GameObject[] tempList;
        tempList = skies;
        for (; i9 < tempList.Length; i9++)
        {
            thisSky = tempList[i9];
            if (com == 0 && ! worldChanged)
            {
                ((skyControl) thisSky.GetComponent(typeof(skyControl))).kill();
            }
            if (com == 1)
            {
                // Objects with a warpBGControl are handled first, so skyControl is only read from
                // the others.
                if ((bool) ((warpBGControl) thisSky.GetComponent(typeof(warpBGControl))))
                {
                    Destroy(thisSky);
                }
                else
                {
                    if (((skyControl) thisSky.GetComponent(typeof(skyControl))).layer == 0)
                    {
                        ((skyControl) thisSky.GetComponent(typeof(skyControl))).revive();
                    }
                    else
                    {
                        Destroy(thisSky);
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// com 0 makes every lava top a trigger, and com 1 destroys them all.
    /// </summary>
    private void lavaCycle (int com)
    {
        GameObject[] lavas;
        lavas = null;
        lavas = GameObject.FindGameObjectsWithTag("lavaTop");
        GameObject thisLava;
        int i10 = 0;
        GameObject[] tempList;
        tempList = lavas;
        for (; i10 < tempList.Length; i10++)
        {
            thisLava = tempList[i10];
            if (com == 0)
            {
                thisLava.GetComponent<Collider>().isTrigger = true;
            }
            if (com == 1)
            {
                Destroy(thisLava);
            }
        }
    }
    
    /// <summary>
    /// Only com 0 does anything, killing every coin.
    /// </summary>
    public virtual void coinCycle (int com)
    {
        GameObject[] coins;
        coins = null;
        coins = GameObject.FindGameObjectsWithTag("coin");
        GameObject thisCoin;
        int i11 = 0;
        GameObject[] tempList;
        tempList = coins;
        for (; i11 < tempList.Length; i11++)
        {
            thisCoin = tempList[i11];
            if (com == 0)
            {
                ((coinControl) thisCoin.GetComponent(typeof(coinControl))).kill();
            }
        }
    }
    
    /// <summary>
    /// Commands shared by the enemy-type Cycle methods: 0 and 1 go to playerRespawn (respawn and
    /// death), 2 kills the enemy with a silent explosion, and 3 and 4 make colliders triggers or
    /// solid again for god mode.
    /// </summary>
    private void enemyCycle (int com)
    {
        GameObject[] enemies;
        enemies = null;
        enemies = GameObject.FindGameObjectsWithTag("enemy");
        GameObject thisEnemy;
        int i12 = 0;
        GameObject[] tempList;
        tempList = enemies;
        for (; i12 < tempList.Length; i12++)
        {
            thisEnemy = tempList[i12];
            if (com == 0 || com == 1)
            {
                ((flyerControl) thisEnemy.GetComponent(typeof(flyerControl))).playerRespawn(com);
            }
            if (com == 2)
            {
                ((flyerControl) thisEnemy.GetComponent(typeof(flyerControl))).kill(false);
                createEnemyExplode(thisEnemy.transform.position);
            }
            if (com == 3)
            {
                thisEnemy.GetComponent<Collider>().isTrigger = true;
            }
            if (com == 4)
            {
                thisEnemy.GetComponent<Collider>().isTrigger = false;
            }
        }
    }
    
    /// <summary>
    /// Toggles god mode on every danger type. snapperCycle numbers its commands one higher from 3
    /// on, so the 4 and 5 used here match 3 and 4 elsewhere.
    /// </summary>
    public virtual void godActivate (bool triggerOn)
    {
        if (triggerOn)
        {
            enemyCycle(3);
            suckerCycle(3);
            snapperCycle(4);
            tweetCycle(3);
            fireballCycle(0);
        }
        else
        {
            enemyCycle(4);
            suckerCycle(4);
            snapperCycle(5);
            tweetCycle(4);
            fireballCycle(1);
        }
    }
    
    private void fireballCycle (int com)
    {
        GameObject[] fireballs;
        fireballs = null;
        fireballs = GameObject.FindGameObjectsWithTag("fireball");
        GameObject thisFireball;
        int i13 = 0;
        GameObject[] tempList;
        tempList = fireballs;
        for (; i13 < tempList.Length; i13++)
        {
            thisFireball = tempList[i13];
            if (com == 0)
            {
                thisFireball.GetComponent<Collider>().isTrigger = true;
            }
            if (com == 1)
            {
                thisFireball.GetComponent<Collider>().isTrigger = false;
            }
        }
    }
    
    /// <summary>
    /// com 0 and com 1 skip objects without a jellyfishControl and destroy only those whose dead
    /// value is 2 or 1. com 2 destroys every jellyfish-tagged object.
    /// </summary>
    public virtual void jellyfishCycle (int com)
    {
        GameObject[] jellys;
        jellys = null;
        jellys = GameObject.FindGameObjectsWithTag("jellyfish");
        GameObject thisJelly;
        int i14 = 0;
        GameObject[] tempList;
        tempList = jellys;
        for (; i14 < tempList.Length; i14++)
        {
            thisJelly = tempList[i14];
            if (com == 0 && (bool) ((jellyfishControl) thisJelly.GetComponent(typeof(jellyfishControl))) && ((jellyfishControl) thisJelly.GetComponent(typeof(jellyfishControl))).dead == 2)
            {
                Destroy(thisJelly);
            }
            if (com == 1 && (bool) ((jellyfishControl) thisJelly.GetComponent(typeof(jellyfishControl))) && ((jellyfishControl) thisJelly.GetComponent(typeof(jellyfishControl))).dead == 1)
            {
                Destroy(thisJelly);
            }
            if (com == 2)
            {
                Destroy(thisJelly);
            }
        }
    }
    
    /// <summary>
    /// Only the respawn and death notices, 0 and 1, are forwarded.
    /// </summary>
    public virtual void hairBallCycle (int com)
    {
        GameObject[] hairy;
        hairy = null;
        hairy = GameObject.FindGameObjectsWithTag("hairball");
        GameObject thisHair;
        int i15 = 0;
        GameObject[] tempList;
        tempList = hairy;
        for (; i15 < tempList.Length; i15++)
        {
            thisHair = tempList[i15];
            if (com == 0 || com == 1)
            {
                ((hairBallControl) thisHair.GetComponent(typeof(hairBallControl))).playerRespawn(com);
            }
        }
    }
    
    /// <summary>
    /// Destroys every object tagged removable, as part of finishEvent(1).
    /// </summary>
    private void removableCycle ()
    {
        GameObject[] rem;
        rem = null;
        rem = GameObject.FindGameObjectsWithTag("removable");
        GameObject thisRem;
        int i16 = 0;
        GameObject[] tempList;
        tempList = rem;
        for (; i16 < tempList.Length; i16++)
        {
            thisRem = tempList[i16];
            Destroy(thisRem);
        }
    }
    
    /// <summary>
    /// Uses the same command numbers as enemyCycle.
    /// </summary>
    private void suckerCycle (int com)
    {
        GameObject[] suckers;
        suckers = null;
        suckers = GameObject.FindGameObjectsWithTag("sucker");
        GameObject thisSucker;
        int i17 = 0;
        GameObject[] tempList;
        tempList = suckers;
        for (; i17 < tempList.Length; i17++)
        {
            thisSucker = tempList[i17];
            if (com == 0 || com == 1)
            {
                ((suckerControl) thisSucker.GetComponent(typeof(suckerControl))).playerRespawn(com);
            }
            if (com == 2)
            {
                ((suckerControl) thisSucker.GetComponent(typeof(suckerControl))).kill(false);
                createEnemyExplode(thisSucker.transform.position);
            }
            if (com == 3)
            {
                thisSucker.GetComponent<Collider>().isTrigger = true;
            }
            if (com == 4)
            {
                thisSucker.GetComponent<Collider>().isTrigger = false;
            }
        }
    }
    
    /// <summary>
    /// Uses the same command numbers as enemyCycle.
    /// </summary>
    private void tweetCycle (int com)
    {
        GameObject[] tweets;
        tweets = null;
        tweets = GameObject.FindGameObjectsWithTag("tweet");
        GameObject thisTweet;
        int i18 = 0;
        GameObject[] tempList;
        tempList = tweets;
        for (; i18 < tempList.Length; i18++)
        {
            thisTweet = tempList[i18];
            if (com == 0 || com == 1)
            {
                ((tweetControl) thisTweet.GetComponent(typeof(tweetControl))).playerRespawn(com);
            }
            if (com == 2)
            {
                ((tweetControl) thisTweet.GetComponent(typeof(tweetControl))).kill(false);
                createEnemyExplode(thisTweet.transform.position);
            }
            if (com == 3)
            {
                thisTweet.GetComponent<Collider>().isTrigger = true;
            }
            if (com == 4)
            {
                thisTweet.GetComponent<Collider>().isTrigger = false;
            }
        }
    }
    
    /// <summary>
    /// Like enemyCycle, except that 3 stops the snapper and marks it dead, and 4 and 5 switch its
    /// collider trigger.
    /// </summary>
    private void snapperCycle (int com)
    {
        GameObject[] snappers;
        snappers = null;
        snappers = GameObject.FindGameObjectsWithTag("snapper");
        GameObject thisSnapper;
        int i19 = 0;
        GameObject[] tempList;
        tempList = snappers;
        for (; i19 < tempList.Length; i19++)
        {
            thisSnapper = tempList[i19];
            if (com == 0 || com == 1)
            {
                ((snapperControl) thisSnapper.GetComponent(typeof(snapperControl))).playerRespawn(com);
            }
            if (com == 2)
            {
                ((snapperControl) thisSnapper.GetComponent(typeof(snapperControl))).kill(false);
                createEnemyExplode(thisSnapper.transform.position);
            }
            if (com == 3)
            {
                ((snapperControl) thisSnapper.GetComponent(typeof(snapperControl))).alive = false;
                ((snapperControl) thisSnapper.GetComponent(typeof(snapperControl))).stopSnapping();
            }
            if (com == 4)
            {
                thisSnapper.GetComponent<Collider>().isTrigger = true;
            }
            if (com == 5)
            {
                thisSnapper.GetComponent<Collider>().isTrigger = false;
            }
        }
    }
    
    /// <summary>
    /// 0 and 1 are forwarded to playerRespawn, 2 turns each tree toward startingPos, 3 darkens it,
    /// and 4 destroys it.
    /// </summary>
    public virtual void treeCycle (int com)
    {
        GameObject[] trees;
        trees = null;
        trees = GameObject.FindGameObjectsWithTag("tree");
        GameObject thisTree;
        int i20 = 0;
        GameObject[] tempList;
        tempList = trees;
        for (; i20 < tempList.Length; i20++)
        {
            thisTree = tempList[i20];
            if (com == 0 || com == 1)
            {
                ((treeControl) thisTree.GetComponent(typeof(treeControl))).playerRespawn(com);
            }
            if (com == 2)
            {
                ((treeControl) thisTree.GetComponent(typeof(treeControl))).lookAtPlayer(startingPos);
            }
            if (com == 3)
            {
                ((treeControl) thisTree.GetComponent(typeof(treeControl))).darken();
            }
            if (com == 4)
            {
                Destroy(thisTree);
            }
        }
    }
    
    /// <summary>
    /// 0 and 1 are forwarded to playerRespawn, and 2 destroys the blob.
    /// </summary>
    public virtual void springBlobCycle (int com)
    {
        GameObject[] springs;
        springs = null;
        springs = GameObject.FindGameObjectsWithTag("springBlob");
        GameObject thisSpring;
        int i21 = 0;
        GameObject[] tempList;
        tempList = springs;
        for (; i21 < tempList.Length; i21++)
        {
            thisSpring = tempList[i21];
            if (com == 0 || com == 1)
            {
                ((springBlobControl) thisSpring.GetComponent(typeof(springBlobControl))).playerRespawn(com);
            }
            if (com == 2)
            {
                Destroy(thisSpring);
            }
        }
    }
    
    /// <summary>
    /// Spawns a text object at the camera and passes every argument to textHolderControl.setText.
    /// snapToCam above 0 also parents it to the camera so it moves with the view. extra tags the
    /// text for textCycle: 6 is the continue prompt and 9 the menu title.
    /// </summary>
    public virtual void createText (string txt, float xx, float zz, int snapToCam, float size, int speed, string align, int lLimit, string colour, int extra)
    {
        GameObject holder;
        holder = (GameObject) Instantiate(textHolderObj, cam.transform.position, transform.rotation);
        if (snapToCam > 0)
        {
            holder.transform.parent = cam.transform;
        }
        ((textHolderControl) holder.GetComponent(typeof(textHolderControl))).setText(txt, xx, zz, snapToCam, size, speed, align, lLimit, colour, extra);
        // A GO! text also gets a particle effect at height 5 above its position.
        if (txt == "GO!")
        {
            Vector3 pos;
            pos = holder.transform.position;
            pos.y = 5;
            GameObject particle;
            particle = (GameObject) Instantiate(parGo, pos, transform.rotation);
        }
    }
    
    /// <summary>
    /// 0 and 1 are forwarded to playerRespawn. 2 and 3 act only on the bubble marked chosen: 2
    /// shrinks it with a shockwave of size 25, and 3 starts its party poppers.
    /// </summary>
    private void exitBubbleCycle (int com)
    {
        GameObject[] bubble;
        bubble = null;
        bubble = GameObject.FindGameObjectsWithTag("exitBubble");
        GameObject thisBubble;
        GameObject effect;
        int i22 = 0;
        GameObject[] tempList;
        tempList = bubble;
        for (; i22 < tempList.Length; i22++)
        {
            thisBubble = tempList[i22];
            if (com == 0 || com == 1)
            {
                ((exitBubbleControl) thisBubble.GetComponent(typeof(exitBubbleControl))).playerRespawn(com);
            }
            if (com == 2 && ((exitBubbleControl) thisBubble.GetComponent(typeof(exitBubbleControl))).chosen)
            {
                ((exitBubbleControl) thisBubble.GetComponent(typeof(exitBubbleControl))).shrink();
                effect = (GameObject) Instantiate(shockwaveObj, thisBubble.transform.position, transform.rotation);
                ((particleControl) effect.GetComponent(typeof(particleControl))).setSize(25, false);
            }
            if (com == 3 && ((exitBubbleControl) thisBubble.GetComponent(typeof(exitBubbleControl))).chosen)
            {
                ((exitBubbleControl) thisBubble.GetComponent(typeof(exitBubbleControl))).startPartyPoppers();
            }
        }
    }
    
    /// <summary>
    /// 1 kills all text, 2 only text with extra 6, and 3 only text with extra 9.
    /// </summary>
    public virtual void textCycle (int com)
    {
        GameObject[] text;
        text = null;
        text = GameObject.FindGameObjectsWithTag("text");
        GameObject thisText;
        int i23 = 0;
        GameObject[] tempList;
        tempList = text;
        for (; i23 < tempList.Length; i23++)
        {
            thisText = tempList[i23];
            if (com == 1)
            {
                ((textHolderControl) thisText.GetComponent(typeof(textHolderControl))).kill();
            }
            if (com == 2 && ((textHolderControl) thisText.GetComponent(typeof(textHolderControl))).extra == 6)
            {
                ((textHolderControl) thisText.GetComponent(typeof(textHolderControl))).kill();
            }
            if (com == 3 && ((textHolderControl) thisText.GetComponent(typeof(textHolderControl))).extra == 9)
            {
                ((textHolderControl) thisText.GetComponent(typeof(textHolderControl))).kill();
            }
        }
    }
    
    /// <summary>
    /// 0 respawns each crumbler and 1 kills it. 2 destroys only those whose trueDeath is set.
    /// </summary>
    public virtual void crumblerCycle (int com)
    {
        GameObject[] crumblers;
        crumblers = null;
        crumblers = GameObject.FindGameObjectsWithTag("crumbler");
        GameObject thisCrumb;
        int i24 = 0;
        GameObject[] tempList;
        tempList = crumblers;
        for (; i24 < tempList.Length; i24++)
        {
            thisCrumb = tempList[i24];
            if (com == 0)
            {
                ((crumblerControl) thisCrumb.GetComponent(typeof(crumblerControl))).respawn();
            }
            if (com == 1)
            {
                ((crumblerControl) thisCrumb.GetComponent(typeof(crumblerControl))).kill(false);
            }
            if (com == 2)
            {
                if (((crumblerControl) thisCrumb.GetComponent(typeof(crumblerControl))).trueDeath)
                {
                    Destroy(thisCrumb);
                }
            }
        }
    }
    
    /// <summary>
    /// com 0 shows arrows whose ID equals ev, com 1 hides them all, and com 2 hides those matching
    /// ev. For example, consumeCoin hides ID 9, and checkpoint progress 2 shows ID 2.
    /// </summary>
    public virtual void arrowCycle (int com, int ev)
    {
        GameObject[] arrow;
        arrow = null;
        arrow = GameObject.FindGameObjectsWithTag("arrow");
        GameObject thisArrow;
        int i25 = 0;
        GameObject[] tempList;
        tempList = arrow;
        for (; i25 < tempList.Length; i25++)
        {
            thisArrow = tempList[i25];
            if (com == 0 && ((arrowControl) thisArrow.GetComponent(typeof(arrowControl))).ID == ev)
            {
                ((arrowControl) thisArrow.GetComponent(typeof(arrowControl))).appear(true);
            }
            if (com == 1)
            {
                ((arrowControl) thisArrow.GetComponent(typeof(arrowControl))).appear(false);
            }
            if (com == 2 && ((arrowControl) thisArrow.GetComponent(typeof(arrowControl))).ID == ev)
            {
                ((arrowControl) thisArrow.GetComponent(typeof(arrowControl))).appear(false);
            }
        }
    }
    
    /// <summary>
    /// com 0 disables the still-functional triggers that have the given id, and com 1 re-enables
    /// every trigger. On stages, com 0 only disables type 0 triggers. In the tutorial it disables
    /// any matching type and also fires tutEvent(id), while com 1 does nothing there.
    /// </summary>
    public virtual void triggerCycle (int com, int id)
    {
        GameObject[] triggers;
        triggers = null;
        triggers = GameObject.FindGameObjectsWithTag("trigger");
        GameObject thisTriggerBox;
        int thisID;
        int thisType;
        int i26 = 0;
        GameObject[] tempList;
        tempList = triggers;
        for (; i26 < tempList.Length; i26++)
        {
            thisTriggerBox = tempList[i26];
            thisID = ((triggerControl) thisTriggerBox.GetComponent(typeof(triggerControl))).id;
            thisType = ((triggerControl) thisTriggerBox.GetComponent(typeof(triggerControl))).type;
            if (levelCurrent > 0)
            {
                if (com == 0 && thisType == 0 && ((triggerControl) thisTriggerBox.GetComponent(typeof(triggerControl))).functional && thisID == id)
                {
                    ((triggerControl) thisTriggerBox.GetComponent(typeof(triggerControl))).functional = false;
                }
                if (com == 1)
                {
                    ((triggerControl) thisTriggerBox.GetComponent(typeof(triggerControl))).functional = true;
                }
            }
            else
            {
                if (com == 0 && ((triggerControl) thisTriggerBox.GetComponent(typeof(triggerControl))).functional && thisID == id)
                {
                    ((triggerControl) thisTriggerBox.GetComponent(typeof(triggerControl))).functional = false;
                    tutEvent(id);
                }
            }
        }
        // Any trigger hit also wakes the dragons that share its id, on every stage.
        if (com == 0)
        {
            dragonCycle(2, id);
        }
    }
    
    /// <summary>
    /// 0 and 1 are forwarded to playerRespawn, 2 wakes dragons with the given id, and 4 calls
    /// killedPlayer. 3 gives each dragon the position of a type-1 trigger with the same id; if
    /// several match, the last one found wins.
    /// </summary>
    public virtual void dragonCycle (int com, int id)
    {
        GameObject[] dragons;
        dragons = null;
        dragons = GameObject.FindGameObjectsWithTag("dragon");
        GameObject thisDragon;
        int i27 = 0;
        GameObject[] tempList;
        tempList = dragons;
        for (; i27 < tempList.Length; i27++)
        {
            thisDragon = tempList[i27];
            if (com == 0 || com == 1)
            {
                ((dragonControl) thisDragon.GetComponent(typeof(dragonControl))).playerRespawn(com);
            }
            if (com == 2 && ((dragonControl) thisDragon.GetComponent(typeof(dragonControl))).id == id)
            {
                ((dragonControl) thisDragon.GetComponent(typeof(dragonControl))).awaken();
            }
            if (com == 3)
            {
                GameObject[] triggers;
                triggers = null;
                triggers = GameObject.FindGameObjectsWithTag("trigger");
                GameObject thisTriggerBox;
                int i28 = 0;
                GameObject[] tempList1;
                tempList1 = triggers;
                for (; i28 < tempList1.Length; i28++)
                {
                    thisTriggerBox = tempList1[i28];
                    if (((triggerControl) thisTriggerBox.GetComponent(typeof(triggerControl))).type == 1 && ((dragonControl) thisDragon.GetComponent(typeof(dragonControl))).id == ((triggerControl) thisTriggerBox.GetComponent(typeof(triggerControl))).id)
                    {
                        ((dragonControl) thisDragon.GetComponent(typeof(dragonControl))).setCrashPoint(thisTriggerBox.transform.position);
                    }
                }
            }
            if (com == 4)
            {
                ((dragonControl) thisDragon.GetComponent(typeof(dragonControl))).killedPlayer();
            }
        }
    }
    
    /// <summary>
    /// com 0 sends a collect for ID to every jellyfish HUD icon, and com 1 kills them all.
    /// </summary>
    public virtual void jellyHUDCycle (int com, int ID)
    {
        GameObject[] jelly;
        jelly = null;
        jelly = GameObject.FindGameObjectsWithTag("jellyfishHUD");
        GameObject thisJelly;
        int i29 = 0;
        GameObject[] tempList;
        tempList = jelly;
        for (; i29 < tempList.Length; i29++)
        {
            thisJelly = tempList[i29];
            if (com == 0)
            {
                ((jellyfishHUD) thisJelly.GetComponent(typeof(jellyfishHUD))).collect(ID);
            }
            if (com == 1)
            {
                ((jellyfishHUD) thisJelly.GetComponent(typeof(jellyfishHUD))).kill();
            }
        }
    }
    
    /// <summary>
    /// Speed jellies change nothing. Any other jellyfish fills its HUD slot, sets its flag in
    /// jellyScore and adds 10 to the end score.
    /// </summary>
    public virtual void consumeJellyfish (int ID, bool speedJelly)
    {
        if (! speedJelly)
        {
            jellyHUDCycle(0, ID);
            jellyScore[ID] = 1;
            jellyfishCollected++;
        }
    }
    
    /// <summary>
    /// Marks the coin, hides the arrows with ID 9 and fills the coin HUD.
    /// </summary>
    public virtual void consumeCoin ()
    {
        coinCollected = true;
        arrowCycle(2, 9);
        ((coinHUDControl) coinHUD.GetComponent(typeof(coinHUDControl))).collect(true);
    }
    
    /// <summary>
    /// com 0 removes the jellyfish, coin and lives HUD and the virtual stick, but keeps the timer.
    /// com 1 removes only the timer.
    /// </summary>
    public virtual void removeHUD (int com)
    {
        if (com == 0)
        {
            jellyHUDCycle(1, 0);
            if ((bool) coinHUD)
            {
                ((coinHUDControl) coinHUD.GetComponent(typeof(coinHUDControl))).kill();
            }
            if ((bool) livesHUD)
            {
                ((livesControl) livesHUD.GetComponent(typeof(livesControl))).kill();
            }
            ((virtualStickHandler) GetComponent(typeof(virtualStickHandler))).kill();
        }
        if (com == 1)
        {
            if ((bool) timerHUD)
            {
                ((timerControl) timerHUD.GetComponent(typeof(timerControl))).kill();
            }
        }
    }
    
    public virtual void removeTarget ()
    {
        Destroy(GameObject.FindWithTag("target"));
    }
    
    /// <summary>
    /// Only com 1 does anything, killing every screen cover.
    /// </summary>
    public virtual void screenCoverCycle (int com)
    {
        GameObject[] covers;
        covers = null;
        covers = GameObject.FindGameObjectsWithTag("screenCover");
        GameObject thisCover;
        int i30 = 0;
        GameObject[] tempList;
        tempList = covers;
        for (; i30 < tempList.Length; i30++)
        {
            thisCover = tempList[i30];
            if (com == 1)
            {
                ((screenCoverControl) thisCover.GetComponent(typeof(screenCoverControl))).kill();
            }
        }
    }
    
    /// <summary>
    /// com 1 activates every menu entry with 2 and then clears the screen covers, including the
    /// blue one from displayGameMenu.
    /// </summary>
    public virtual void menuSelectCycle (int com)
    {
        GameObject[] holder;
        holder = null;
        holder = GameObject.FindGameObjectsWithTag("menuSelect");
        GameObject thisSel;
        int i31 = 0;
        GameObject[] tempList;
        tempList = holder;
        for (; i31 < tempList.Length; i31++)
        {
            thisSel = tempList[i31];
            if (com == 1)
            {
                ((menuSelectControl) thisSel.GetComponent(typeof(menuSelectControl))).activate(2);
            }
        }
        if (com == 1)
        {
            screenCoverCycle(1);
        }
    }
    
    /// <summary>
    /// Pauses the game for a number of frames. For example, freezeTotal 6 with counterMult 2 gives
    /// 3 frames, and Ceil rounds any fraction up to a whole frame.
    /// </summary>
    public virtual void setFreeze (int freezeTotal)
    {
        freezeCurrent = (int) Mathf.Ceil(freezeTotal / ((mainControl) main.GetComponent(typeof(mainControl))).counterMult);
        Time.timeScale = 0;
    }
    
    /// <summary>
    /// Shows one page of a message. com 1 to 3 are frenzy help, and 10 to 18 are tutorial hints,
    /// which tutEvent reaches by adding 10. Multi-page messages store their page in infoCurrent and
    /// set it back to 0 on the last page, which removeInfoBox reads to decide whether another page
    /// follows. Some hints also set the camera's followTarget.
    /// </summary>
    public virtual void generateInfoBox (int com)
    {
        Vector3 pos;
        pos = cam.transform.position;
        // The box sits 3.55 units toward negative z from the camera, at height 13.75, and is
        // parented to the camera below.
        pos.z -= 3.55f;
        pos.y = 13.75f;
        string line1;
        line1 = string.Empty;
        string line2;
        line2 = string.Empty;
        string line3;
        line3 = string.Empty;
        infoReady = com;
        if (com == 1)
        {
            // Three pages: infoCurrent goes 0, 1, 2, then back to 0.
            if (infoCurrent == 0)
            {
                line1 = "THE SMELL OF THE";
                line2 = "CAKE HAS DRIVEN SALA";
                line3 = "INTO A FRENZY!";
                infoCurrent++;
            }
            else
            {
                if (infoCurrent == 1)
                {
                    line1 = "HE IS NOW";
                    line2 = "INVINCIBLE!";
                    infoCurrent++;
                }
                else
                {
                    if (infoCurrent == 2)
                    {
                        line1 = "GET TO THE CAKE";
                        line2 = "BEFORE THE TIME";
                        line3 = "RUNS OUT!";
                        infoCurrent = 0;
                    }
                }
            }
        }
        if (com == 2)
        {
            line1 = "CRASH INTO SALA'S";
            line2 = "RIVAL 'TIL HE DROPS";
            line3 = "THE BUBBLE CAKE!";
        }
        if (com == 3)
        {
            line1 = "CRASH INTO THE";
            line2 = "GOLDEN WORM!";
        }
        if (com == 10)
        {
            if (infoCurrent == 0)
            {
                line1 = "WELCOME TO THE";
                line2 = "MELLOW GARDEN!";
                infoCurrent++;
            }
            else
            {
                if (infoCurrent == 1)
                {
                    if (((mainControl) main.GetComponent(typeof(mainControl))).controlType == 0)
                    {
                        line1 = "YOU CAN MOVE BY";
                        if (isMobile == 0)
                        {
                            line2 = "CLICKING THE SCREEN.";
                        }
                        else
                        {
                            line2 = "TOUCHING THE SCREEN.";
                        }
                    }
                    else
                    {
                        line1 = "YOU CAN MOVE BY USING";
                        line2 = "THE VIRTUAL STICK IN";
                        line3 = "BOTTOM LEFT CORNER.";
                    }
                    // Desktop shows two pages; mobile shows four, the last two about changing the
                    // control method.
                    if (isMobile == 0)
                    {
                        infoCurrent = 0;
                    }
                    else
                    {
                        infoCurrent++;
                    }
                }
                else
                {
                    if (infoCurrent == 2)
                    {
                        line1 = "IF YOU'RE NOT HAPPY";
                        line2 = "WITH THIS CONTROL METHOD,";
                        line3 = "YOU CAN CHANGE IT!";
                        infoCurrent++;
                    }
                    else
                    {
                        if (infoCurrent == 3)
                        {
                            line1 = "DO SO BY GOING";
                            line2 = "INTO THE OPTIONS";
                            line3 = "ON THE MAIN MENU.";
                            infoCurrent = 0;
                        }
                    }
                }
            }
        }
        if (com == 11)
        {
            line1 = "WATCH OUT";
            line2 = "FOR SPIKES!";
            ((camControl) cam.GetComponent(typeof(camControl))).followTarget = 10;
        }
        if (com == 12)
        {
            if (infoCurrent == 0)
            {
                line1 = "TASTY JELLYFISH!";
                line2 = "EAT THEM UP!";
                ((camControl) cam.GetComponent(typeof(camControl))).followTarget = 6;
                infoCurrent++;
            }
            else
            {
                if (infoCurrent == 1)
                {
                    line1 = "THERE ARE 6";
                    line2 = "TO FIND ON";
                    line3 = "EACH STAGE.";
                    infoCurrent = 0;
                }
            }
        }
        if (com == 13)
        {
            line1 = "SHINEY COIN!";
            line2 = "CAN YOU FIND ONE";
            line3 = "ON EVERY STAGE?";
            ((camControl) cam.GetComponent(typeof(camControl))).followTarget = 7;
        }
        if (com == 14)
        {
            // The frog text has two two-page versions, depending on mainControl's checkPointsOn.
            if (((mainControl) main.GetComponent(typeof(mainControl))).checkPointsOn)
            {
                if (infoCurrent == 0)
                {
                    line1 = "FLY PAST THIS";
                    line2 = "FROG'S TONGUE!";
                    ((camControl) cam.GetComponent(typeof(camControl))).followTarget = 8;
                    infoCurrent++;
                }
                else
                {
                    if (infoCurrent == 1)
                    {
                        line1 = "HE WILL GIVE YOU";
                        line2 = "SOMEWHERE TO START";
                        line3 = "FROM IF YOU DIE.";
                        infoCurrent = 0;
                    }
                }
            }
            else
            {
                if (infoCurrent == 0)
                {
                    line1 = "THIS FROG HERE";
                    line2 = "ACTS AS CHECKPOINT.";
                    ((camControl) cam.GetComponent(typeof(camControl))).followTarget = 8;
                    infoCurrent++;
                }
                else
                {
                    if (infoCurrent == 1)
                    {
                        line1 = "BUT HE WON'T HELP";
                        line2 = "YOU UNLESS YOU ACTIVATE";
                        line3 = "HIM IN THE SHOP!";
                        infoCurrent = 0;
                    }
                }
            }
        }
        if (com == 15)
        {
            if (infoCurrent == 0)
            {
                line1 = "YOU DON'T HAVE";
                line2 = "TO COLLECT COINS";
                line3 = "OR JELLYFISH...";
                infoCurrent++;
            }
            else
            {
                if (infoCurrent == 1)
                {
                    line1 = "...BUT IT MAY BE";
                    line2 = "WORTH YOUR WHILE.";
                    infoCurrent = 0;
                }
            }
        }
        if (com == 16)
        {
            if (infoCurrent == 0)
            {
                line1 = "THIS BIG";
                line2 = "BLUE BUBBLE";
                line3 = "IS THE EXIT.";
                infoCurrent++;
                ((camControl) cam.GetComponent(typeof(camControl))).followTarget = 9;
            }
            else
            {
                if (infoCurrent == 1)
                {
                    line1 = "GET INSIDE IT";
                    line2 = "TO WIN!";
                    infoCurrent = 0;
                }
            }
        }
        if (com == 17)
        {
            if (infoCurrent == 0)
            {
                line1 = "THOSE PESKY";
                line2 = "SPIKES BURST";
                line3 = "YOUR BUBBLE.";
                infoCurrent++;
            }
            else
            {
                if (infoCurrent == 1)
                {
                    line1 = "BE CAREFUL NOT";
                    line2 = "TO TOUCH THEM";
                    line3 = "THIS TIME!";
                    infoCurrent = 0;
                }
            }
        }
        if (com == 18)
        {
            if (infoCurrent == 0)
            {
                line1 = "COME ON!";
                line2 = "YOU CAN DO";
                line3 = "BETTER THAN THIS!";
                // A single page: infoCurrent stays 0, so removeInfoBox closes it at once.
                infoCurrent = 0;
            }
        }
        GameObject thisBox;
        thisBox = (GameObject) Instantiate(infoBoxObj, pos, transform.rotation);
        ((infoBoxControl) thisBox.GetComponent(typeof(infoBoxControl))).setType(line1, line2, line3, 0);
        thisBox.transform.parent = cam.transform;
        // infoBoxOn starts the velocity damping in updateLevel until removeInfoBox clears it.
        infoBoxOn = true;
    }
    
    /// <summary>
    /// Always shows the arrows for this progress value, but moves startingPos only for a higher
    /// checkpoint. Starting from -1, passing 0 returns true, passing 0 again returns false, and
    /// passing 2 then 1 returns true then false.
    /// </summary>
    public virtual bool checkPointPassed (int progress, Vector3 newStartingPos)
    {
        bool result;
        result = false;
        arrowCycle(0, progress);
        if (checkPointCurrent < progress)
        {
            checkPointCurrent = progress;
            startingPos = newStartingPos;
            result = true;
        }
        return result;
    }
    
    /// <summary>
    /// com 0 targets the cake with type 52 at height 2, and com 1 the exit bubble with type 90 at
    /// height 3. Any other value leaves the target at the origin with type 0 and height 3.
    /// </summary>
    public virtual void generateTarget (int com)
    {
        Vector3 pos;
        pos = new Vector3();
        float yVal;
        yVal = 3f;
        int targetType;
        targetType = 0;
        if (com == 0)
        {
            pos = GameObject.FindWithTag("cake").transform.position;
            targetType = 52;
            yVal = 2;
        }
        if (com == 1)
        {
            pos = GameObject.FindWithTag("exitBubble").transform.position;
            targetType = 90;
            yVal = 3;
        }
        GameObject target;
        target = (GameObject) Instantiate(targetObj, pos, transform.rotation);
        ((targetControl) target.GetComponent(typeof(targetControl))).setType(yVal, targetType);
    }
    
    /// <summary>
    /// Shows tutorial box com + 10 only for an event later than the last one shown, and pauses
    /// mouse control until removeInfoBox ends the message.
    /// </summary>
    private void tutEvent (int com)
    {
        if (tutCurrent < com)
        {
            generateInfoBox(com + 10);
            tutCurrent = com;
            ((LookAtMouse) player.GetComponent(typeof(LookAtMouse))).controlActive = false;
        }
    }
    
    /// <summary>
    /// Opens the pause menu: a title tagged extra 9, four menu entries spaced down the z axis, a
    /// sound and a half-strength blue cover. With zoomMult 1, move is 2.185 and the entries sit
    /// about 1.73, -0.45, -2.64 and -4.82 units along z from the camera.
    /// </summary>
    public virtual void displayGameMenu ()
    {
        float zoomIn;
        zoomIn = ((mainControl) main.GetComponent(typeof(mainControl))).zoomMult;
        float growIn;
        growIn = ((mainControl) main.GetComponent(typeof(mainControl))).zoomGrow;
        float move;
        move = 2.185f * zoomIn;
        Vector3 centrePos;
        centrePos = cam.transform.position;
        centrePos.y = 13.75f * zoomIn;
        // Starts 1.25 steps ahead of the camera, then 1 unit back, so the four entries sit roughly
        // around the view's centre.
        centrePos.z = centrePos.z + move * 1.25f;
        centrePos.z -= 1f;
        string txt;
        txt = "STAGE "+levelCurrentStr;
        if (levelCurrent == 0)
        {
            txt = "TUTORIAL";
        }
        if (levelCurrent == 36)
        {
            txt = "FINAL STAGE";
        }
        if (isRace > 0)
        {
            txt = "RACE MODE";
        }
        createText(txt, 0.5f, 0.165f * growIn, 1, 3, 45, "middle", 0, "yellow", 9);
        int zz;
        for (zz = 0; zz < 4; zz++)
        {
            GameObject sel;
            sel = (GameObject) Instantiate(menuSelectObj, centrePos, transform.rotation);
            centrePos.z = centrePos.z - move;
            ((menuSelectControl) sel.GetComponent(typeof(menuSelectControl))).setType(zz, 0);
        }
        GameObject.Find("fx_menuOpen").audio.Play();
        GameObject cover;
        cover = (GameObject) Instantiate(screenCoverObj, cam.transform.position, transform.rotation);
        ((screenCoverControl) cover.GetComponent(typeof(screenCoverControl))).setType("blue", 1, 0.5f, false);
    }
    
    /// <summary>
    /// In normal play, quitting calls resetJellyScore for the stage (not the tutorial). In race
    /// mode the quit is handed to raceControl.
    /// </summary>
    public virtual void quitLevel ()
    {
        if (isRace == 0)
        {
            if (levelCurrent > 0)
            {
                ((mainControl) main.GetComponent(typeof(mainControl))).resetJellyScore(levelCurrent);
            }
        }
        else
        {
            ((raceControl) GetComponent(typeof(raceControl))).quitLevel();
        }
    }
    
    /// <summary>
    /// Closes the current box. If the message has more pages it shows the next one. If not, it
    /// gives the camera back with followTarget 1, stops the damping and, in the tutorial, restores
    /// mouse control.
    /// </summary>
    public virtual void removeInfoBox ()
    {
        Destroy(GameObject.FindWithTag("infoBox"));
        if (infoCurrent == 0)
        {
            if (levelCurrent == 0)
            {
                ((LookAtMouse) player.GetComponent(typeof(LookAtMouse))).controlActive = true;
            }
            ((camControl) cam.GetComponent(typeof(camControl))).followTarget = 1;
            infoBoxOn = false;
        }
        else
        {
            generateInfoBox(infoReady);
        }
    }
    
    /// <summary>
    /// Plays the shared speech sound at pitch 1.5 and volume 1 by default. com 0 lowers the volume
    /// to 0.75, com 1 drops the pitch to 0.55, and com 2 uses pitch 0.8 at volume 0.875.
    /// </summary>
    public virtual void playSpeech (int com)
    {
        float pTrack;
        pTrack = 1.5f;
        float vol;
        vol = 1;
        if (com == 0)
        {
            vol = 0.75f;
        }
        if (com == 1)
        {
            pTrack = 0.55f;
        }
        if (com == 2)
        {
            pTrack = 0.8f;
            vol = 0.875f;
        }
        GameObject.Find("fx_speech").audio.volume = vol;
        GameObject.Find("fx_speech").audio.pitch = pTrack;
        GameObject.Find("fx_speech").audio.Play();
    }
    
    public virtual void Main ()
    {
    }
    
}
