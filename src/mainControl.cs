/*
 * Keeps the game's progress for the whole session and runs scene changes, screen fades, master
 * volume and award pop-ups. Awake computes screen-based zoom factors and time targets, resets
 * every stat with initiateStats, then overwrites the stats from a text save file via loadData.
 * DontDestroyOnLoad keeps the component alive across LoadLevel calls, so later scenes read the
 * same state. saveData and loadData share one fixed line layout and must change together. Scene
 * switches go through fade, which spawns an overlay, and fadeFinished, which loads the scene
 * chosen by gotoScene; unlocked awards queue in awardReady and Update shows them one at a time.
 */
#pragma warning disable 1591

[System.Serializable]
public class mainControl : UnityEngine.MonoBehaviour {
    /// <summary>
    /// Full path of the save file, built in Awake from the machine-wide application data folder;
    /// saveData and loadData both open it, so Awake must run before either.
    /// </summary>
    private string assetStr;
    public bool demoMode;
    public bool testMode;
    public bool cheatAllowed;
    public UnityEngine.GameObject faderObj;
    public UnityEngine.GameObject awardObj;
    private UnityEngine.GameObject fader;
    public bool frenzyChargeUsed;
    public float aspectMult;
    public float zoomMult;
    public float zoomGrow;
    /// <summary>
    /// Multiplier on per-frame step sizes (the volume ramp here, medal scaling in medalControl) so
    /// effects keep their speed per second at a lower frame rate; the value 2 is set together with
    /// the 30 fps setting.
    /// </summary>
    public int counterMult = 1;
    public float pMult = 1.0f;
    public bool livesOn;
    public bool checkPointsOn;
    public bool goldenArrowsOn;
    public int levelCurrent = 1;
    public int raceCurrent = 1;
    public int controlType;
    public int isMobile;
    public int levelsUnlocked;
    public int trueEnding;
    public bool initialScene;
    public int introType;
    /// <summary>
    /// Number of level slots in scores, coins, times and the time-target tables; the per-level
    /// jelly arrays are a separate set of 35.
    /// </summary>
    private static int levelTotal = 36;
    /// <summary>
    /// Master volume that the Update ramp moves toward, 0 or 1 as set by setSound; volCurrent is
    /// the value last written to AudioListener.volume.
    /// </summary>
    private float volTarget = 1;
    private float volCurrent = 1;
    public int firstHat;
    /// <summary>
    /// Lets the very first fade run silently; fade clears it on its first call.
    /// </summary>
    private bool firstFade = true;
    /// <summary>
    /// Snapshot of the current level's jelly flags, taken when a level scene loads; resetJellyScore
    /// writes it back so the level's flags return to their state on entry.
    /// </summary>
    private int[] jellyScoreREC;
    public int jellyfishExtra;
    public int jellyfishSpent;
    public int[] awards;
    public int awardsUnlocked;
    /// <summary>
    /// Queue of award ids waiting to be shown, one slot per award, with -1 marking a free slot;
    /// unlockAward fills it and checkAwardBoxes drains it.
    /// </summary>
    private int[] awardReady;
    /// <summary>
    /// Count of queued awards not yet shown; Update polls for award boxes while it is above zero.
    /// </summary>
    private int awardCurrent;
    public int lives = 2;
    public int[] coins;
    public int[] scores;
    public int[] times;
    public int[] timeTarget0;
    public int[] timeTarget1;
    public int[] timeTarget2;
    /// <summary>
    /// Six-entry arrays for levels 1 to 35, reached only through the numbered if chains below;
    /// together they form the first 210 lines of the save file.
    /// </summary>
    private int[] jelly01;
    private int[] jelly02;
    private int[] jelly03;
    private int[] jelly04;
    private int[] jelly05;
    private int[] jelly06;
    private int[] jelly07;
    private int[] jelly08;
    private int[] jelly09;
    private int[] jelly10;
    private int[] jelly11;
    private int[] jelly12;
    private int[] jelly13;
    private int[] jelly14;
    private int[] jelly15;
    private int[] jelly16;
    private int[] jelly17;
    private int[] jelly18;
    private int[] jelly19;
    private int[] jelly20;
    private int[] jelly21;
    private int[] jelly22;
    private int[] jelly23;
    private int[] jelly24;
    private int[] jelly25;
    private int[] jelly26;
    private int[] jelly27;
    private int[] jelly28;
    private int[] jelly29;
    private int[] jelly30;
    private int[] jelly31;
    private int[] jelly32;
    private int[] jelly33;
    private int[] jelly34;
    private int[] jelly35;
    public int progress;
    public int storedLevelPage = 1;
    public int soundState;
    public int infoReady;
    public bool ggg;
    public int sceneType = 1;
    public int gotoScene;
    public int gotoSubScene;
    public int[] cutSceneViewed;
    public int[] hatsOwned;
    public int hatCurrent;
    public int[] races;
    public int[] raceScore0;
    public int[] raceScore1;
    public int[] raceScore2;
    public int[] raceScore3;
    /// <summary>
    /// Six flags; updateInApp reads indexes 1 to 3 and wipeData reads index 5. initiateStats zeroes
    /// the array and loadData does not restore it.
    /// </summary>
    public int[] inAppArray;
    public virtual void Awake(){
        UnityEngine.Application.targetFrameRate = 60;
        string origDir = "";
        // Uses the shared application data folder rather than a per-user one, so the save belongs
        // to the machine.
        origDir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
        assetStr = (origDir + "/Salawander/salaData.txt");
        bool skipIntro = false;
        float w = UnityEngine.Screen.width;
        float h = UnityEngine.Screen.height;
        // Zoom factors relative to a 4:3 screen. On 1920x1080, aspectMult is 1.7778, zoomMult is
        // 1.3333 / 1.7778 = 0.75 and zoomGrow is 1 - 0.75 + 1 = 1.25; on a 4:3 screen both factors
        // are about 1.
        aspectMult = (w / h);
        zoomMult = (1.3333f / aspectMult);
        zoomGrow = ((1 - zoomMult) + 1);
        // timeTarget1 and timeTarget2 need these 36-slot arrays before the loop below writes into
        // them; timeTarget0 is replaced by the literal table, which also holds 36 entries.
        timeTarget0 = new int[levelTotal];
        timeTarget1 = new int[levelTotal];
        timeTarget2 = new int[levelTotal];
        timeTarget0 = new int[]{0, 16, 20, 25, 42, 36, 37, 20, 46, 45, 46, 18, 39, 34, 31, 48, 43, 55, 60, 37, 56, 20, 33, 30, 50, 36, 44, 67, 28, 51, 77, 31, 63, 47, 95, 28};
        // The looser tiers are derived from the base target. A base of 16 gives round(24.0) = 24
        // and round(34.4) = 34; a base of 42 gives 63 and round(90.3) = 90.
        for (int i = 0; (i < timeTarget0.Length); i++) {
            timeTarget1[i] = (int)(UnityEngine.Mathf.Round((timeTarget0[i] * 1.5f)));
            timeTarget2[i] = (int)(UnityEngine.Mathf.Round((timeTarget0[i] * 2.15f)));
        }
        // Platform selector: 0 takes the desktop settings in the else branch. 1 and 2 turn lives
        // on, and 2 also drops to 30 fps, doubles counterMult and sets pMult to 0.6.
        isMobile = 0;
        if ((isMobile > 0)) {
            livesOn = true;
            if ((isMobile == 1)) {
                UnityEngine.Application.targetFrameRate = 60;
                counterMult = 1;
            }
            if ((isMobile == 2)) {
                UnityEngine.Application.targetFrameRate = 30;
                counterMult = 2;
                pMult = 0.6f;
            }
        }
        else {
            livesOn = false;
            checkPointsOn = true;
            goldenArrowsOn = false;
        }
        // initiateStats must run first: it allocates every array that loadData indexes into, and
        // any field the save file does not reach keeps these defaults.
        initiateStats();
        loadData();
        // Sized after loading so it matches awards (24 slots); every slot starts free at -1.
        awardReady = new int[awards.Length];
        for (int i = 0; (i < awardReady.Length); i++) awardReady[i] = -1;
        // Keeps this object, and with it all progress fields, alive when LoadLevel replaces the
        // scene.
        UnityEngine.Object.DontDestroyOnLoad(this);
        // A loaded page of 0 is turned into page 1.
        if ((storedLevelPage == 0)) {
            storedLevelPage = 1;
        }
        // soundState 1 means muted: volume is zeroed at once instead of ramping down in Update.
        if ((soundState == 1)) {
            UnityEngine.AudioListener.volume = 0;
            volCurrent = 0;
            volTarget = 0;
        }
        if (testMode) {
            sceneType = 2;
            UnityEngine.Application.LoadLevel("title");
        }
        if (skipIntro) {
            UnityEngine.Application.LoadLevel("pirate");
        }
    }
    /// <summary>
    /// Resets every progress field to defaults by allocating new zeroed arrays, so references
    /// handed out earlier by getJellyScore stop tracking the stored data. Awake calls it before
    /// loading and wipeData calls it too; it does not touch the time targets, lives or the platform
    /// flags.
    /// </summary>
    private void initiateStats(){
        inAppArray = new int[6];
        scores = new int[levelTotal];
        coins = new int[levelTotal];
        times = new int[levelTotal];
        races = new int[4];
        raceScore0 = new int[6];
        raceScore1 = new int[6];
        raceScore2 = new int[6];
        raceScore3 = new int[6];
        jelly01 = new int[6];
        jelly02 = new int[6];
        jelly03 = new int[6];
        jelly04 = new int[6];
        jelly05 = new int[6];
        jelly06 = new int[6];
        jelly07 = new int[6];
        jelly08 = new int[6];
        jelly09 = new int[6];
        jelly10 = new int[6];
        jelly11 = new int[6];
        jelly12 = new int[6];
        jelly13 = new int[6];
        jelly14 = new int[6];
        jelly15 = new int[6];
        jelly16 = new int[6];
        jelly17 = new int[6];
        jelly18 = new int[6];
        jelly19 = new int[6];
        jelly20 = new int[6];
        jelly21 = new int[6];
        jelly22 = new int[6];
        jelly23 = new int[6];
        jelly24 = new int[6];
        jelly25 = new int[6];
        jelly26 = new int[6];
        jelly27 = new int[6];
        jelly28 = new int[6];
        jelly29 = new int[6];
        jelly30 = new int[6];
        jelly31 = new int[6];
        jelly32 = new int[6];
        jelly33 = new int[6];
        jelly34 = new int[6];
        jelly35 = new int[6];
        // New int arrays are already zero; this loop only restates that for scores and coins.
        for (int i = 0; (i < levelTotal); i++) {
            scores[i] = 0;
            coins[i] = 0;
        }
        jellyfishSpent = 0;
        jellyfishExtra = 0;
        controlType = 0;
        hatsOwned = new int[10];
        // -1 means no hat is worn; saveData stores the value as it is.
        hatCurrent = -1;
        firstHat = 0;
        cutSceneViewed = new int[5];
        awards = new int[24];
        awardsUnlocked = 0;
        progress = 0;
        levelsUnlocked = 0;
        storedLevelPage = 1;
    }
    /// <summary>
    /// Returns the stored array itself for levels 1 to 35, so writing into the result changes saved
    /// state from the next saveData on. Any other level number returns a fresh array of six zeros
    /// that is not stored. Example: getJellyScore(3)[2] = 1 sets slot 2 of level 3.
    /// </summary>
    public virtual int[] getJellyScore(int lvl){
        int[] make = null;
        make = new int[6];
        if ((lvl == 1)) {
            make = jelly01;
        }
        if ((lvl == 2)) {
            make = jelly02;
        }
        if ((lvl == 3)) {
            make = jelly03;
        }
        if ((lvl == 4)) {
            make = jelly04;
        }
        if ((lvl == 5)) {
            make = jelly05;
        }
        if ((lvl == 6)) {
            make = jelly06;
        }
        if ((lvl == 7)) {
            make = jelly07;
        }
        if ((lvl == 8)) {
            make = jelly08;
        }
        if ((lvl == 9)) {
            make = jelly09;
        }
        if ((lvl == 10)) {
            make = jelly10;
        }
        if ((lvl == 11)) {
            make = jelly11;
        }
        if ((lvl == 12)) {
            make = jelly12;
        }
        if ((lvl == 13)) {
            make = jelly13;
        }
        if ((lvl == 14)) {
            make = jelly14;
        }
        if ((lvl == 15)) {
            make = jelly15;
        }
        if ((lvl == 16)) {
            make = jelly16;
        }
        if ((lvl == 17)) {
            make = jelly17;
        }
        if ((lvl == 18)) {
            make = jelly18;
        }
        if ((lvl == 19)) {
            make = jelly19;
        }
        if ((lvl == 20)) {
            make = jelly20;
        }
        if ((lvl == 21)) {
            make = jelly21;
        }
        if ((lvl == 22)) {
            make = jelly22;
        }
        if ((lvl == 23)) {
            make = jelly23;
        }
        if ((lvl == 24)) {
            make = jelly24;
        }
        if ((lvl == 25)) {
            make = jelly25;
        }
        if ((lvl == 26)) {
            make = jelly26;
        }
        if ((lvl == 27)) {
            make = jelly27;
        }
        if ((lvl == 28)) {
            make = jelly28;
        }
        if ((lvl == 29)) {
            make = jelly29;
        }
        if ((lvl == 30)) {
            make = jelly30;
        }
        if ((lvl == 31)) {
            make = jelly31;
        }
        if ((lvl == 32)) {
            make = jelly32;
        }
        if ((lvl == 33)) {
            make = jelly33;
        }
        if ((lvl == 34)) {
            make = jelly34;
        }
        if ((lvl == 35)) {
            make = jelly35;
        }
        return make;
    }
    /// <summary>
    /// Same lookup as getJellyScore despite its name: it returns the stored array for levels 1 to
    /// 35 and writes nothing.
    /// </summary>
    public virtual int[] setJellyScore(int lvl){
        int[] make = null;
        make = new int[6];
        if ((lvl == 1)) {
            make = jelly01;
        }
        if ((lvl == 2)) {
            make = jelly02;
        }
        if ((lvl == 3)) {
            make = jelly03;
        }
        if ((lvl == 4)) {
            make = jelly04;
        }
        if ((lvl == 5)) {
            make = jelly05;
        }
        if ((lvl == 6)) {
            make = jelly06;
        }
        if ((lvl == 7)) {
            make = jelly07;
        }
        if ((lvl == 8)) {
            make = jelly08;
        }
        if ((lvl == 9)) {
            make = jelly09;
        }
        if ((lvl == 10)) {
            make = jelly10;
        }
        if ((lvl == 11)) {
            make = jelly11;
        }
        if ((lvl == 12)) {
            make = jelly12;
        }
        if ((lvl == 13)) {
            make = jelly13;
        }
        if ((lvl == 14)) {
            make = jelly14;
        }
        if ((lvl == 15)) {
            make = jelly15;
        }
        if ((lvl == 16)) {
            make = jelly16;
        }
        if ((lvl == 17)) {
            make = jelly17;
        }
        if ((lvl == 18)) {
            make = jelly18;
        }
        if ((lvl == 19)) {
            make = jelly19;
        }
        if ((lvl == 20)) {
            make = jelly20;
        }
        if ((lvl == 21)) {
            make = jelly21;
        }
        if ((lvl == 22)) {
            make = jelly22;
        }
        if ((lvl == 23)) {
            make = jelly23;
        }
        if ((lvl == 24)) {
            make = jelly24;
        }
        if ((lvl == 25)) {
            make = jelly25;
        }
        if ((lvl == 26)) {
            make = jelly26;
        }
        if ((lvl == 27)) {
            make = jelly27;
        }
        if ((lvl == 28)) {
            make = jelly28;
        }
        if ((lvl == 29)) {
            make = jelly29;
        }
        if ((lvl == 30)) {
            make = jelly30;
        }
        if ((lvl == 31)) {
            make = jelly31;
        }
        if ((lvl == 32)) {
            make = jelly32;
        }
        if ((lvl == 33)) {
            make = jelly33;
        }
        if ((lvl == 34)) {
            make = jelly34;
        }
        if ((lvl == 35)) {
            make = jelly35;
        }
        return make;
    }
    /// <summary>
    /// Replaces the stored array reference for levels 1 to 35; the caller's array is kept, not
    /// copied, and other level numbers are ignored.
    /// </summary>
    public virtual void setJellyScore(int lvl, int[] newScore){
        if ((lvl == 1)) {
            jelly01 = newScore;
        }
        if ((lvl == 2)) {
            jelly02 = newScore;
        }
        if ((lvl == 3)) {
            jelly03 = newScore;
        }
        if ((lvl == 4)) {
            jelly04 = newScore;
        }
        if ((lvl == 5)) {
            jelly05 = newScore;
        }
        if ((lvl == 6)) {
            jelly06 = newScore;
        }
        if ((lvl == 7)) {
            jelly07 = newScore;
        }
        if ((lvl == 8)) {
            jelly08 = newScore;
        }
        if ((lvl == 9)) {
            jelly09 = newScore;
        }
        if ((lvl == 10)) {
            jelly10 = newScore;
        }
        if ((lvl == 11)) {
            jelly11 = newScore;
        }
        if ((lvl == 12)) {
            jelly12 = newScore;
        }
        if ((lvl == 13)) {
            jelly13 = newScore;
        }
        if ((lvl == 14)) {
            jelly14 = newScore;
        }
        if ((lvl == 15)) {
            jelly15 = newScore;
        }
        if ((lvl == 16)) {
            jelly16 = newScore;
        }
        if ((lvl == 17)) {
            jelly17 = newScore;
        }
        if ((lvl == 18)) {
            jelly18 = newScore;
        }
        if ((lvl == 19)) {
            jelly19 = newScore;
        }
        if ((lvl == 20)) {
            jelly20 = newScore;
        }
        if ((lvl == 21)) {
            jelly21 = newScore;
        }
        if ((lvl == 22)) {
            jelly22 = newScore;
        }
        if ((lvl == 23)) {
            jelly23 = newScore;
        }
        if ((lvl == 24)) {
            jelly24 = newScore;
        }
        if ((lvl == 25)) {
            jelly25 = newScore;
        }
        if ((lvl == 26)) {
            jelly26 = newScore;
        }
        if ((lvl == 27)) {
            jelly27 = newScore;
        }
        if ((lvl == 28)) {
            jelly28 = newScore;
        }
        if ((lvl == 29)) {
            jelly29 = newScore;
        }
        if ((lvl == 30)) {
            jelly30 = newScore;
        }
        if ((lvl == 31)) {
            jelly31 = newScore;
        }
        if ((lvl == 32)) {
            jelly32 = newScore;
        }
        if ((lvl == 33)) {
            jelly33 = newScore;
        }
        if ((lvl == 34)) {
            jelly34 = newScore;
        }
        if ((lvl == 35)) {
            jelly35 = newScore;
        }
    }
    /// <summary>
    /// Puts back the flags that fadeFinished recorded when the level scene loaded, discarding flags
    /// gained since; the snapshot array itself becomes the stored one.
    /// </summary>
    public virtual void resetJellyScore(int lvl){
        setJellyScore(lvl, jellyScoreREC);
    }
    /// <summary>
    /// Maps 0 to 5 onto S, A, B, C, D and -; any other index throws IndexOutOfRangeException.
    /// </summary>
    public virtual string convertRank(int rankInt){
        string[] s = null;
        s = new string[6];
        s = new string[]{"S", "A", "B", "C", "D", "-"};
        return s[rankInt];
    }
    /// <summary>
    /// Starts a screen fade. It plays the AudioSource on the fx_fadein or fx_fadeout child (skipped
    /// on the first call ever), spawns a new overlay with createFade and tells the overlay its
    /// direction. fadeFinished later reads that overlay, so fade must be called first.
    /// </summary>
    public virtual void fade(bool fadeIn){
        if (firstFade) {
            firstFade = false;
        }
        else {
            if (fadeIn) {
                this.transform.Find("fx_fadein").GetComponent<UnityEngine.AudioSource>().Play();
            }
            else {
                this.transform.Find("fx_fadeout").GetComponent<UnityEngine.AudioSource>().Play();
            }
        }
        this.createFade();
        ((screenFadeControl)(fader.GetComponent(typeof(screenFadeControl)))).setType(fadeIn);
    }
    /// <summary>
    /// Clones faderObj at the main camera's x and z with y fixed at 14, and parents the clone to
    /// the camera so it follows camera moves. The clone is stored in fader, replacing any earlier
    /// reference.
    /// </summary>
    private void createFade(){
        UnityEngine.GameObject o = UnityEngine.GameObject.FindWithTag("MainCamera");
        UnityEngine.Vector3 v = o.transform.position;
        v.y = 14;
        fader = (UnityEngine.GameObject)(UnityEngine.Object.Instantiate(faderObj, v, this.transform.rotation));
        fader.transform.parent = o.transform;
    }
    /// <summary>
    /// Ends a fade. After a fade-in, only the overlay is destroyed. After a fade-out, music is
    /// unpaused and the scene chosen by gotoScene is loaded; a gotoScene value with no matching
    /// branch loads nothing. Time.timeScale is set back to 1 on both paths.
    /// </summary>
    public virtual void fadeFinished(){
        if (((screenFadeControl)(fader.GetComponent(typeof(screenFadeControl)))).fadeIn) {
            UnityEngine.Object.Destroy(fader);
        }
        else {
            ((musicControl)(this.GetComponent(typeof(musicControl)))).gamePaused(false);
            // sceneType follows gotoScene, except in branches 9, 11 and 12 below, which overwrite
            // it with 10.
            sceneType = gotoScene;
            if ((gotoScene == 0)) {
                // Before a level loads, its jelly flags are copied into jellyScoreREC so
                // resetJellyScore can restore them. Only entries equal to 1 are copied and any
                // other value becomes 0; for example, stored {1, 0, 2, 1, 0, 0} gives {1, 0, 0, 1,
                // 0, 0}.
                if ((levelCurrent > 0)) {
                    jellyScoreREC = new int[6];
                    int[] jlyscr = getJellyScore(levelCurrent);
                    if ((jlyscr[0] == 1)) {
                        jellyScoreREC[0] = 1;
                    }
                    if ((jlyscr[1] == 1)) {
                        jellyScoreREC[1] = 1;
                    }
                    if ((jlyscr[2] == 1)) {
                        jellyScoreREC[2] = 1;
                    }
                    if ((jlyscr[3] == 1)) {
                        jellyScoreREC[3] = 1;
                    }
                    if ((jlyscr[4] == 1)) {
                        jellyScoreREC[4] = 1;
                    }
                    if ((jlyscr[5] == 1)) {
                        jellyScoreREC[5] = 1;
                    }
                }
                UnityEngine.Application.LoadLevel("level");
            }
            if ((gotoScene == 20)) {
                UnityEngine.Application.LoadLevel("race");
            }
            if ((gotoScene == 1)) {
                UnityEngine.Application.LoadLevel("level select");
            }
            if ((gotoScene == 2)) {
                UnityEngine.Application.LoadLevel("title");
            }
            if ((gotoScene == 3)) {
                UnityEngine.Application.LoadLevel("intro");
            }
            if ((gotoScene == 9)) {
                sceneType = 10;
                initialScene = true;
                UnityEngine.Application.LoadLevel("cut scene");
            }
            // trueEnding selects the credits variant: 2 here, 1 for gotoScene 11 and 0 for
            // gotoScene 12.
            if ((gotoScene == 10)) {
                trueEnding = 2;
                UnityEngine.Application.LoadLevel("credits");
            }
            if ((gotoScene == 11)) {
                sceneType = 10;
                trueEnding = 1;
                UnityEngine.Application.LoadLevel("credits");
            }
            if ((gotoScene == 12)) {
                sceneType = 10;
                trueEnding = 0;
                UnityEngine.Application.LoadLevel("credits");
            }
            if ((gotoScene == 100)) {
                UnityEngine.Application.Quit();
            }
        }
        UnityEngine.Time.timeScale = 1;
    }
    /// <summary>
    /// Records how many levels are unlocked and picks an info message id and a level-select page
    /// for milestones. The default message is 9; on desktop, levels 6, 16, 26 and 35 give messages
    /// 10 to 13. Levels 11, 21 and 31 give messages 1 to 3 and pages 2 to 4, and level 36 gives
    /// message 4 on page 4. Example: com 21 gives infoReady 2 and page 3. Nothing is saved here.
    /// </summary>
    public virtual void unlockLevel(int com){
        infoReady = 9;
        if ((isMobile == 0)) {
            if ((com == 6)) {
                infoReady = 10;
            }
            if ((com == 16)) {
                infoReady = 11;
            }
            if ((com == 26)) {
                infoReady = 12;
            }
            if ((com == 35)) {
                infoReady = 13;
            }
        }
        if ((com == 11)) {
            infoReady = 1;
            storedLevelPage = 2;
        }
        if ((com == 21)) {
            infoReady = 2;
            storedLevelPage = 3;
        }
        if ((com == 31)) {
            infoReady = 3;
            storedLevelPage = 4;
        }
        if ((com == 36)) {
            infoReady = 4;
            storedLevelPage = 4;
        }
        levelsUnlocked = com;
    }
    /// <summary>
    /// Runs only while progress is below 4, so a repeat call does nothing. It grants hat slot 9,
    /// sets message 5, resets the page to 1 and saves.
    /// </summary>
    public virtual void gameComplete(){
        if ((progress < 4)) {
            gotoSubScene = 0;
            storedLevelPage = 1;
            hatsOwned[9] = 1;
            infoReady = 5;
            progress = 4;
            saveData();
        }
    }
    /// <summary>
    /// Resets progress to defaults and overwrites the save file. On mobile, it first reloads the
    /// saved file on top of the defaults, then unlocks all four races when inAppArray slot 5 is 1.
    /// In demo mode it unlocks all 36 levels, every race and progress 4 before saving.
    /// </summary>
    public virtual void wipeData(){
        this.initiateStats();
        if ((isMobile > 0)) {
            loadData();
            if ((inAppArray[5] == 1)) {
                races = new int[]{1, 1, 1, 1};
            }
        }
        if (demoMode) {
            levelsUnlocked = 36;
            progress = 4;
            races = new int[4];
            races = new int[]{1, 1, 1, 1};
        }
        saveData();
    }
    /// <summary>
    /// Writes every progress value as one decimal integer per line, overwriting the file at
    /// assetStr. loadData reads by line position, so the order is fixed: 210 jelly lines, 36 coins,
    /// 36 scores, 36 times, 4 races, 24 race scores, nine single values, 10 hats, the award count,
    /// 24 awards and 5 cut-scene flags, 395 lines in all. Any change here needs the matching index
    /// ranges changed in loadData.
    /// </summary>
    public virtual void saveData(){
        using System.IO.StreamWriter theWriter = new System.IO.StreamWriter(assetStr);
        int[] jlyscr = null;
        int[] rnkscr = null;
        string sett = null;
        for (int i = 1; (i <= 35); i++) {
            if ((i == 1)) {
                jlyscr = jelly01;
            }
            if ((i == 2)) {
                jlyscr = jelly02;
            }
            if ((i == 3)) {
                jlyscr = jelly03;
            }
            if ((i == 4)) {
                jlyscr = jelly04;
            }
            if ((i == 5)) {
                jlyscr = jelly05;
            }
            if ((i == 6)) {
                jlyscr = jelly06;
            }
            if ((i == 7)) {
                jlyscr = jelly07;
            }
            if ((i == 8)) {
                jlyscr = jelly08;
            }
            if ((i == 9)) {
                jlyscr = jelly09;
            }
            if ((i == 10)) {
                jlyscr = jelly10;
            }
            if ((i == 11)) {
                jlyscr = jelly11;
            }
            if ((i == 12)) {
                jlyscr = jelly12;
            }
            if ((i == 13)) {
                jlyscr = jelly13;
            }
            if ((i == 14)) {
                jlyscr = jelly14;
            }
            if ((i == 15)) {
                jlyscr = jelly15;
            }
            if ((i == 16)) {
                jlyscr = jelly16;
            }
            if ((i == 17)) {
                jlyscr = jelly17;
            }
            if ((i == 18)) {
                jlyscr = jelly18;
            }
            if ((i == 19)) {
                jlyscr = jelly19;
            }
            if ((i == 20)) {
                jlyscr = jelly20;
            }
            if ((i == 21)) {
                jlyscr = jelly21;
            }
            if ((i == 22)) {
                jlyscr = jelly22;
            }
            if ((i == 23)) {
                jlyscr = jelly23;
            }
            if ((i == 24)) {
                jlyscr = jelly24;
            }
            if ((i == 25)) {
                jlyscr = jelly25;
            }
            if ((i == 26)) {
                jlyscr = jelly26;
            }
            if ((i == 27)) {
                jlyscr = jelly27;
            }
            if ((i == 28)) {
                jlyscr = jelly28;
            }
            if ((i == 29)) {
                jlyscr = jelly29;
            }
            if ((i == 30)) {
                jlyscr = jelly30;
            }
            if ((i == 31)) {
                jlyscr = jelly31;
            }
            if ((i == 32)) {
                jlyscr = jelly32;
            }
            if ((i == 33)) {
                jlyscr = jelly33;
            }
            if ((i == 34)) {
                jlyscr = jelly34;
            }
            if ((i == 35)) {
                jlyscr = jelly35;
            }
            for (int j = 0; (j < jlyscr.Length); j++) {
                sett = jlyscr[j].ToString();
                theWriter.WriteLine(sett);
            }
        }
        for (int k = 0; (k < levelTotal); k++) {
            sett = coins[k].ToString();
            theWriter.WriteLine(sett);
        }
        for (int l = 0; (l < levelTotal); l++) {
            sett = scores[l].ToString();
            theWriter.WriteLine(sett);
        }
        for (int m = 0; (m < levelTotal); m++) {
            sett = times[m].ToString();
            theWriter.WriteLine(sett);
        }
        for (int n = 0; (n < 4); n++) {
            sett = races[n].ToString();
            theWriter.WriteLine(sett);
        }
        for (int o = 0; (o < 4); o++) {
            if ((o == 0)) {
                rnkscr = raceScore0;
            }
            if ((o == 1)) {
                rnkscr = raceScore1;
            }
            if ((o == 2)) {
                rnkscr = raceScore2;
            }
            if ((o == 3)) {
                rnkscr = raceScore3;
            }
            for (int p = 0; (p < 6); p++) {
                sett = rnkscr[p].ToString();
                theWriter.WriteLine(sett);
            }
        }
        sett = levelsUnlocked.ToString();
        theWriter.WriteLine(sett);
        sett = storedLevelPage.ToString();
        theWriter.WriteLine(sett);
        sett = soundState.ToString();
        theWriter.WriteLine(sett);
        sett = controlType.ToString();
        theWriter.WriteLine(sett);
        sett = progress.ToString();
        theWriter.WriteLine(sett);
        sett = hatCurrent.ToString();
        theWriter.WriteLine(sett);
        sett = firstHat.ToString();
        theWriter.WriteLine(sett);
        sett = jellyfishExtra.ToString();
        theWriter.WriteLine(sett);
        sett = jellyfishSpent.ToString();
        theWriter.WriteLine(sett);
        for (int q = 0; (q < 10); q++) {
            sett = hatsOwned[q].ToString();
            theWriter.WriteLine(sett);
        }
        sett = awardsUnlocked.ToString();
        theWriter.WriteLine(sett);
        for (int r = 0; (r < 24); r++) {
            sett = awards[r].ToString();
            theWriter.WriteLine(sett);
        }
        for (int s = 0; (s < 5); s++) {
            sett = cutSceneViewed[s].ToString();
            theWriter.WriteLine(sett);
        }
        theWriter.Close();
    }
    /// <summary>
    /// Reads the save file line by line, parses each line into n and routes it by its line index i
    /// to the field saveData wrote there. A shorter file leaves later fields at their current
    /// values, and lines past 394 are read but ignored. Any exception, such as a missing file, is
    /// printed; the data folder is then created, and if the file does not exist saveData writes the
    /// current values as a new file.
    /// </summary>
    public virtual void loadData(){
        try {
            using System.IO.StreamReader theReader = new System.IO.StreamReader(assetStr);
            string sett = theReader.ReadLine();
            int i = 0;
            int j = 0;
            int k = 1;
            int l = 0;
            int m = 0;
            int n = 0;
            // Buffer for one six-entry group. After each full group it is stored by reference and
            // replaced with a new array, so stored groups never share storage. Because 210 is a
            // multiple of 6, the race score section also starts with a fresh buffer.
            int[] tempSC = new int[6];
            while ((sett != null)) {
                n = UnityScript.Lang.UnityBuiltins.parseInt(sett);
                if (((i >= 0) && (i < 210))) {
                    tempSC[j] = n;
                    j++;
                    if ((j == 6)) {
                        if ((k == 1)) {
                            jelly01 = tempSC;
                        }
                        if ((k == 2)) {
                            jelly02 = tempSC;
                        }
                        if ((k == 3)) {
                            jelly03 = tempSC;
                        }
                        if ((k == 4)) {
                            jelly04 = tempSC;
                        }
                        if ((k == 5)) {
                            jelly05 = tempSC;
                        }
                        if ((k == 6)) {
                            jelly06 = tempSC;
                        }
                        if ((k == 7)) {
                            jelly07 = tempSC;
                        }
                        if ((k == 8)) {
                            jelly08 = tempSC;
                        }
                        if ((k == 9)) {
                            jelly09 = tempSC;
                        }
                        if ((k == 10)) {
                            jelly10 = tempSC;
                        }
                        if ((k == 11)) {
                            jelly11 = tempSC;
                        }
                        if ((k == 12)) {
                            jelly12 = tempSC;
                        }
                        if ((k == 13)) {
                            jelly13 = tempSC;
                        }
                        if ((k == 14)) {
                            jelly14 = tempSC;
                        }
                        if ((k == 15)) {
                            jelly15 = tempSC;
                        }
                        if ((k == 16)) {
                            jelly16 = tempSC;
                        }
                        if ((k == 17)) {
                            jelly17 = tempSC;
                        }
                        if ((k == 18)) {
                            jelly18 = tempSC;
                        }
                        if ((k == 19)) {
                            jelly19 = tempSC;
                        }
                        if ((k == 20)) {
                            jelly20 = tempSC;
                        }
                        if ((k == 21)) {
                            jelly21 = tempSC;
                        }
                        if ((k == 22)) {
                            jelly22 = tempSC;
                        }
                        if ((k == 23)) {
                            jelly23 = tempSC;
                        }
                        if ((k == 24)) {
                            jelly24 = tempSC;
                        }
                        if ((k == 25)) {
                            jelly25 = tempSC;
                        }
                        if ((k == 26)) {
                            jelly26 = tempSC;
                        }
                        if ((k == 27)) {
                            jelly27 = tempSC;
                        }
                        if ((k == 28)) {
                            jelly28 = tempSC;
                        }
                        if ((k == 29)) {
                            jelly29 = tempSC;
                        }
                        if ((k == 30)) {
                            jelly30 = tempSC;
                        }
                        if ((k == 31)) {
                            jelly31 = tempSC;
                        }
                        if ((k == 32)) {
                            jelly32 = tempSC;
                        }
                        if ((k == 33)) {
                            jelly33 = tempSC;
                        }
                        if ((k == 34)) {
                            jelly34 = tempSC;
                        }
                        if ((k == 35)) {
                            jelly35 = tempSC;
                        }
                        tempSC = new int[6];
                        k++;
                        j = 0;
                    }
                }
                if (((i >= 210) && (i < 246))) {
                    coins[(i - 210)] = n;
                }
                if (((i >= 246) && (i < 282))) {
                    scores[(i - 246)] = n;
                }
                if (((i >= 282) && (i < 318))) {
                    times[(i - 282)] = n;
                }
                if (((i >= 318) && (i < 322))) {
                    races[(i - 318)] = n;
                }
                // l and m do for the four race score arrays what j and k do for levels.
                if (((i >= 322) && (i < 346))) {
                    tempSC[l] = n;
                    l++;
                    if ((l == 6)) {
                        if ((m == 0)) {
                            raceScore0 = tempSC;
                        }
                        if ((m == 1)) {
                            raceScore1 = tempSC;
                        }
                        if ((m == 2)) {
                            raceScore2 = tempSC;
                        }
                        if ((m == 3)) {
                            raceScore3 = tempSC;
                        }
                        tempSC = new int[6];
                        m++;
                        l = 0;
                    }
                }
                if ((i == 346)) {
                    levelsUnlocked = n;
                }
                if ((i == 347)) {
                    storedLevelPage = n;
                }
                if ((i == 348)) {
                    soundState = n;
                }
                if ((i == 349)) {
                    controlType = n;
                }
                if ((i == 350)) {
                    progress = n;
                }
                if ((i == 351)) {
                    hatCurrent = n;
                }
                if ((i == 352)) {
                    firstHat = n;
                }
                if ((i == 353)) {
                    jellyfishExtra = n;
                }
                if ((i == 354)) {
                    jellyfishSpent = n;
                }
                if (((i >= 355) && (i < 365))) {
                    hatsOwned[(i - 355)] = n;
                }
                if ((i == 365)) {
                    awardsUnlocked = n;
                }
                if (((i >= 366) && (i < 390))) {
                    awards[(i - 366)] = n;
                }
                if (((i >= 390) && (i < 395))) {
                    cutSceneViewed[(i - 390)] = n;
                }
                i++;
                sett = theReader.ReadLine();
            }
            theReader.Close();
        }
        catch (System.Exception petError) {
            // Fields assigned before the failure keep the values already loaded.
            UnityEngine.MonoBehaviour.print(petError.Message);
            string origDir = "";
            origDir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
            string dirStr = (origDir + "/Salawander");
            System.IO.Directory.CreateDirectory(dirStr);
            // Writing only when the file is absent means an existing file that failed to read is
            // not overwritten here.
            if (!System.IO.File.Exists(assetStr)) saveData();
        }
    }
    /// <summary>
    /// Applies purchased options from inAppArray: slot 1 sets lives to 4, slot 2 turns checkpoints
    /// on and slot 3 turns golden arrows on. A 0 leaves the current setting unchanged.
    /// </summary>
    public virtual void updateInApp(){
        if ((inAppArray[1] == 1)) {
            lives = 4;
        }
        if ((inAppArray[2] == 1)) {
            checkPointsOn = true;
        }
        if ((inAppArray[3] == 1)) {
            goldenArrowsOn = true;
        }
    }
    /// <summary>
    /// Acts on every object tagged achievement according to com. 0 destroys boxes whose dead flag
    /// is set, after removing their text; 1 tells type-1 boxes to leave in slideDir; 2 counts
    /// type-0 boxes and passes the count to checkAwardBoxes. Every object with that tag must carry
    /// an acBoxControl.
    /// </summary>
    public virtual void awardCycle(int com, int slideDir){
        UnityEngine.GameObject[] awardBoxes = null;
        awardBoxes = UnityEngine.GameObject.FindGameObjectsWithTag("achievement");
        int awardL = 0;
        foreach (UnityEngine.GameObject ua in awardBoxes) {
            if (((com == 0) && ((acBoxControl)(ua.GetComponent(typeof(acBoxControl)))).dead)) {
                ((acBoxControl)(ua.GetComponent(typeof(acBoxControl)))).removeText();
                UnityEngine.Object.Destroy(ua);
            }
            if (((com == 1) && (((acBoxControl)(ua.GetComponent(typeof(acBoxControl)))).type == 1))) {
                ((acBoxControl)(ua.GetComponent(typeof(acBoxControl)))).kill(slideDir);
            }
            if (((com == 2) && (((acBoxControl)(ua.GetComponent(typeof(acBoxControl)))).type == 0))) {
                awardL++;
            }
        }
        if ((com == 2)) {
            checkAwardBoxes(awardL);
        }
    }
    /// <summary>
    /// With com 0, calls kill on the oddityControl of every object tagged logo; other values do
    /// nothing.
    /// </summary>
    public virtual void logoCycle(int com){
        UnityEngine.GameObject[] logos = null;
        logos = UnityEngine.GameObject.FindGameObjectsWithTag("logo");
        foreach (UnityEngine.GameObject ua in logos) {
            if ((com == 0)) {
                ((oddityControl)(ua.GetComponent(typeof(oddityControl)))).kill();
            }
        }
    }
    /// <summary>
    /// Sets an award once. If it is not yet set, its id goes into the first free awardReady slot,
    /// the pending count and the unlocked total rise, and progress is saved. When the total reaches
    /// one less than the award count, the last award unlocks itself: with 24 awards, the 23rd
    /// unlock calls unlockAward(23), which raises the total to 24 and ends the recursion.
    /// </summary>
    public virtual void unlockAward(int id){
        if ((awards[id] == 0)) {
            awardReady[System.Array.IndexOf(awardReady, -1)] = id;
            awardCurrent++;
            awards[id] = 1;
            awardsUnlocked++;
            saveData();
            if ((awardsUnlocked == (awards.Length - 1))) {
                unlockAward((awards.Length - 1));
            }
        }
    }
    /// <summary>
    /// While awards are pending, counts the type-0 boxes on screen each frame so the next box
    /// appears only when none is showing. It then steps the master volume toward volTarget by 0.05
    /// × counterMult, clamped at 0 or 1. A full ramp takes 20 frames at 60 fps with counterMult 1,
    /// or 10 frames at 30 fps with counterMult 2, about a third of a second either way.
    /// </summary>
    public virtual void Update(){
        if ((awardCurrent > 0)) {
            awardCycle(2, 0);
        }
        if ((volTarget == 0)) {
            if ((volCurrent > 0)) {
                volCurrent = (volCurrent - (0.05f * counterMult));
                if ((volCurrent <= 0)) {
                    volCurrent = 0;
                }
                UnityEngine.AudioListener.volume = volCurrent;
            }
        }
        else {
            if ((volCurrent < 1)) {
                volCurrent = (volCurrent + (0.05f * counterMult));
                if ((volCurrent >= 1)) {
                    volCurrent = 1;
                }
                UnityEngine.AudioListener.volume = volCurrent;
            }
        }
    }
    /// <summary>
    /// Spawns the next award box only when none is showing, placed 0.42 below the main camera and 4
    /// units further along z. The loop takes the first queued id that is not -1 and frees every
    /// slot up to it: for [-1, 5, 7, -1] it shows 5 and leaves [-1, -1, 7, -1].
    /// </summary>
    private void checkAwardBoxes(int awardLength){
        if ((awardLength == 0)) {
            UnityEngine.Vector3 v3 = UnityEngine.GameObject.FindWithTag("MainCamera").transform.position;
            v3.y = (v3.y - 0.42f);
            v3.z = (v3.z + 4);
            awardCurrent--;
            UnityEngine.GameObject abox = (UnityEngine.GameObject)(UnityEngine.Object.Instantiate(awardObj, v3, new UnityEngine.Quaternion(0, 0, 0, 0)));
            int currentNum = -1;
            for (int i = 0; (i < awardReady.Length); i++) {
                if ((currentNum == -1)) {
                    currentNum = awardReady[i];
                    awardReady[i] = -1;
                }
            }
            ((acBoxControl)(abox.GetComponent(typeof(acBoxControl)))).setType(currentNum, 0, 1);
        }
    }
    /// <summary>
    /// com 0 sets the volume target to full and any other value sets it to silent; Update performs
    /// the ramp. soundState keeps com so that saveData stores it and Awake restores muting when it
    /// is 1.
    /// </summary>
    public virtual void setSound(int com){
        if ((com == 0)) {
            volTarget = 1;
        }
        else {
            volTarget = 0;
        }
        soundState = com;
    }
    /// <summary>
    /// Lets other components destroy objects through this persistent one; medalControl uses it to
    /// remove itself.
    /// </summary>
    public virtual void destroyObj(UnityEngine.GameObject objectToDestroy){
        UnityEngine.Object.Destroy(objectToDestroy);
    }
    /// <summary>
    /// Opens an external page in a new browser window through Application.ExternalEval, only when
    /// ggg is set; this depends on the game running inside a browser page.
    /// </summary>
    public virtual void gotoGirlGames(){
        if (ggg) {
            UnityEngine.Application.ExternalEval("window.open('http://www.girlsgogames.com/','GirlsGoGames')");
        }
    }
    /// <summary>
    /// Opens another external page the same way, with no flag check.
    /// </summary>
    public virtual void gotoSelvaTor(){
        UnityEngine.Application.ExternalEval("window.open('http://www.selvator.com/','SelvaTor')");
    }
    /// <summary>
    /// Unlocks all 36 levels and all four races, sets progress to 3 and saves at once.
    /// </summary>
    public virtual void cheatActivated(){
        levelsUnlocked = 36;
        progress = 3;
        races = new int[4];
        races = new int[]{1, 1, 1, 1};
        saveData();
    }
    public virtual void Main(){
    }
}

#pragma warning restore 1591
