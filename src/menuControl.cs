/*
 * Builds, animates and tears down every front-end menu screen, and turns button presses into
 * screen changes or scene loads. Awake caches shared state from the mainControl component on the
 * object tagged "Main" and works out the spendable jellyfish balance. Update then runs four
 * independent timers: a start-up delay that either shows a queued info message or builds the first
 * screen, a per-tick item generator for grid screens, a short transition that clears the current
 * screen and dispatches the pending button action, and a scripted coin-unlock sequence. Setup
 * methods set mType (which screen is shown) and generateType (which companion objects createText
 * spawns), so the same button action can mean different things on different screens. createText
 * reads generateType, mItem and mSubType at the moment it is called, so callers set these first
 * and reset them afterwards.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class menuControl : MonoBehaviour
{
    public GameObject oddityObj;

    public GameObject menuBlobObj;

    public GameObject menuRaceObj;

    public GameObject raceTimerObj;

    public GameObject arrowObj;

    public GameObject confirmObj;

    public GameObject twinkleObj;

    public GameObject textHolderObj;

    public GameObject coinObj;

    public GameObject coinOutlineObj;

    public GameObject targetObj;

    public GameObject timerObj;

    public GameObject godObj;

    public GameObject medalObj;

    public GameObject storeHandlerObj;

    public GameObject splatObj;

    /// <summary>
    /// Timer objects on the level-detail and time-target screens. Slot 0 holds the best time and
    /// slots 1–3 hold the three targets; the transition kills whichever slots are filled.
    /// </summary>
    private GameObject[] timers = new GameObject[4];

    /// <summary>
    /// Store display objects. The race and item-detail screens use slot 0, and the online-shop grid
    /// fills slots 0–2 by item position through createText with generateType 15.
    /// </summary>
    private GameObject[] storeItem = new GameObject[3];

    /// <summary>
    /// Splat effect under a featured item; kept so the transition can kill it.
    /// </summary>
    private GameObject splat;

    /// <summary>
    /// Marker on the next playable level blob or on the final-stage blob. It is replaced whenever a
    /// new one is spawned and is removed by the transition or by removeTarget.
    /// </summary>
    private GameObject targ;

    public GameObject menuSelectObj;

    public GameObject jellyfishObj;

    public GameObject jellyfishFallObj;

    public GameObject infoBoxObj;

    public GameObject axoMenuObj;

    public GameObject coinVanishObj;

    public GameObject hatSprayObj;

    public GameObject acObj;

    public GameObject acBarObj;

    public GameObject hatWoollyObj;

    public GameObject hatCapObj;

    public GameObject hatSantaObj;

    public GameObject hatUshankaObj;

    public GameObject hatTopObj;

    public GameObject hatBandanna;

    public GameObject hatPirate;

    public GameObject hatHorned;

    public GameObject hatWizard;

    /// <summary>
    /// Hat prefabs indexed by hat ID 0–8, in the order filled in Awake. generateHat indexes this
    /// array directly.
    /// </summary>
    private GameObject[] hatHolder = new GameObject[9];

    /// <summary>
    /// Spendable jellyfish: jellyfish collected across levels 1–35, plus jellyfishExtra, plus
    /// in-app jellyfish, minus jellyfishSpent. Buying a hat or jellyfish changes this local copy at
    /// the same time as the saved counters.
    /// </summary>
    private int jellyfishTotal;

    /// <summary>
    /// Menu character instance; its axoMenuControl and hatHandler components get poses, events and
    /// hat changes from most setup methods.
    /// </summary>
    private GameObject axoMenu;

    /// <summary>
    /// Slide direction passed to award boxes and mainControl.awardCycle. The left arrow and entry
    /// from the main menu set it to 1 and -1 respectively; the right arrow also sets -1.
    /// </summary>
    private int slideDir;

    public Texture crownTex0;

    public Texture crownTex1;

    public Texture coinDarkTex;

    private GameObject cam;

    private GameObject main;

    /// <summary>
    /// Start-up delay counted up at 25 units per second until it reaches 15, which takes 0.6 s from
    /// zero. Setting it to 8 or 10 re-arms the info-message check after 0.28 s or 0.2 s.
    /// </summary>
    private float waitCounter;

    /// <summary>
    /// Generator state: -1 while a transition is pending, 0 when idle, and 1 while Update places
    /// one grid item per tick.
    /// </summary>
    private int stateCurrent = -1;

    /// <summary>
    /// Tick accumulator for the item generator, advanced at 25 per second.
    /// </summary>
    private float mCounter;

    /// <summary>
    /// Tick length for the generator. With a limit of 1, one grid item appears every 0.04 s.
    /// </summary>
    private int mCounterLimit = 1;

    /// <summary>
    /// Current screen, read when a button fires: 1 level select or level detail, 2 main, 3 options,
    /// 4 wipe data, 5 hat shop, 6 awards, 7 frenzy prompt, 8 game mode, 9 race select, 10
    /// challenge, 11 shop select, 12 online shop, 13 item detail, 14 time targets.
    /// </summary>
    public int mType;

    /// <summary>
    /// Current page of a paged screen: level world 1–4, hat shop 1–3, online shop 1–2 or awards
    /// 1–8. Item IDs are derived from it.
    /// </summary>
    private int mSubType = 1;

    /// <summary>
    /// Index of the next grid item. createText also reads it to derive level, hat and item IDs, and
    /// it advances inside createText for generateType 3, 9 and 11.
    /// </summary>
    private int mItem;

    /// <summary>
    /// Number of grid items to generate; reaching it ends generation.
    /// </summary>
    private int mItemLimit;

    /// <summary>
    /// Horizontal and vertical distance between grid items.
    /// </summary>
    private Vector2 mItemSpacing = Vector2.zero;

    /// <summary>
    /// Grid columns; an item goes in column mItem % mRowX and row mItem / mRowX.
    /// </summary>
    private int mRowX;

    /// <summary>
    /// Mode read by createText. 0 places text only; 1 level blob; 2 level-detail blob; 3 main-menu
    /// button; 4 and 5 final-stage blob; 6 hat blob; 7 price jellyfish icon; 9 two-choice button;
    /// 10 race blob and timer; 11 time-target button; 15 online-shop blob.
    /// </summary>
    private int generateType;

    /// <summary>
    /// Vertical offset of the whole grid. It is subtracted, so a negative value moves the grid up.
    /// </summary>
    private float mItemY;

    /// <summary>
    /// World position of the grid item being generated. Its y field is passed to createText as the
    /// screen-depth coordinate.
    /// </summary>
    private Vector3 mItemPos = Vector3.zero;

    /// <summary>
    /// First label line for each grid item, indexed by mItem.
    /// </summary>
    private string[] txtStorage;

    /// <summary>
    /// Second label line for shop items; an empty entry means a single-line label.
    /// </summary>
    private string[] txtStorage2;

    /// <summary>
    /// Race-best timers, one per course, killed by the transition.
    /// </summary>
    private GameObject[] timerHolder = new GameObject[4];

    /// <summary>
    /// Page of the current multi-page info message; 0 means the message has finished. Set to 5 to
    /// start the first-hat follow-up message 115 on its first page.
    /// </summary>
    private int infoCurrent;

    private Vector2 screenHalf;

    /// <summary>
    /// Set when an outline stands in for an uncollected coin on the level-detail screen, so the
    /// transition destroys it.
    /// </summary>
    private bool hasCoinOutline;

    /// <summary>
    /// Particle effect whose emitter textCycle switches off when text is cleared.
    /// </summary>
    private GameObject twinkle;

    /// <summary>
    /// Rotating menu cube; setSide turns it to the face for level pages 1–4, race (5) or main (0).
    /// </summary>
    private GameObject menuCube;

    private GameObject coinOutline;

    /// <summary>
    /// Pending action recorded by activateButton ("arrow", "blob", "race", "time", "confirm" or
    /// "final stage unlocked") and consumed when readyCounter reaches zero.
    /// </summary>
    private string typeReady;

    /// <summary>
    /// ID of the chosen level, hat, item, course or button. activateButton updates it only for some
    /// actions; the others reuse the value from the earlier click.
    /// </summary>
    private int typeIDReady;

    /// <summary>
    /// Button subtype recorded with the pending action. Under "confirm" it picks yes (0), no (1),
    /// back (2), main-menu button (3), frenzy (4) or a two-choice option (5).
    /// </summary>
    private int subTypeReady;

    /// <summary>
    /// Transition countdown, lowered at 25 per second. From 5.5 the screen changes after 0.22 s.
    /// </summary>
    private float readyCounter;

    /// <summary>
    /// Coin-unlock sequence stage: 1–3 for 30 coins (unlocks world 4), 10–13 for all 35 coins
    /// (unlocks the final stage), 0 when none is running.
    /// </summary>
    private int coinEvent;

    /// <summary>
    /// Ticks since the last coin-sequence stage, at 25 per second.
    /// </summary>
    private float coinCounter;

    /// <summary>
    /// Copied from mainControl. Zero selects desktop prices, wording and layout; any other value
    /// selects the mobile ones.
    /// </summary>
    private int isMobile;

    /// <summary>
    /// Copies of mainControl scaling factors used to spread arrows and place buttons.
    /// </summary>
    private float aspectMult;

    private float zoomMult;

    private float zoomGrow;

    /// <summary>
    /// Jellyfish still to drop in the falling animation; it does not change the balance.
    /// </summary>
    private int jellyFallTotal;

    /// <summary>
    /// Fractional progress toward spawning the next falling jellyfish.
    /// </summary>
    private float jellyFallCounter;

    /// <summary>
    /// Hat prices by hat ID, chosen per platform in Awake.
    /// </summary>
    private int[] hatCosts = new int[9];

    /// <summary>
    /// Frenzy charges owned, copied from inAppArray[4] in setupLevelSelect. generateConfirm adds a
    /// third button when it is above zero.
    /// </summary>
    private int frenzyTotal;

    /// <summary>
    /// Amount each online purchase adds, indexed by item ID 0–5.
    /// </summary>
    private int[] inAppGain = new int[6];

    /// <summary>
    /// An item counts as sold out once its inAppArray count reaches this value.
    /// </summary>
    private int[] inAppLimit = new int[6];

    /// <summary>
    /// Purchase amounts turned into text once in Awake for the item and info messages.
    /// </summary>
    private string frenzyGainStr;

    private string jellyfishGainStr;

    public virtual void Awake()
    {
        // Item IDs match setupItemChosen: 0 jellyfish, 1 lives, 2 check points, 3 arrows, 4
        // frenzies, 5 race mode. Buying jellyfish adds 30 and buying frenzies adds 5 charges.
        inAppGain = new int[6]
        {
            30,
            1,
            1,
            1,
            5,
            1
        };
        // Jellyfish stay on sale until 200 are owned: six purchases give 180 (< 200), and the
        // seventh gives 210, which sells out. Frenzies sell out at 50, and the others after one
        // purchase.
        inAppLimit = new int[6]
        {
            200,
            1,
            1,
            1,
            50,
            1
        };
        // Concatenating with an empty string turns the gain counts into text, e.g. "5" and "30".
        frenzyGainStr = "" + inAppGain[4];
        jellyfishGainStr = "" + inAppGain[0];
        // This order fixes the hat IDs used by hatCosts, hatsOwned, setupHatChosen's names and
        // info IDs 100–108.
        hatHolder = new GameObject[9]
        {
            hatWoollyObj,
            hatCapObj,
            hatSantaObj,
            hatUshankaObj,
            hatTopObj,
            hatBandanna,
            hatPirate,
            hatHorned,
            hatWizard
        };
        // Everything below depends on this lookup; mainControl holds progress, scores, purchases
        // and scene routing.
        main = GameObject.FindWithTag("Main");
        isMobile = ((mainControl)main.GetComponent(typeof(mainControl))).isMobile;
        hatCosts = new int[9];
        // Desktop prices run from 12 to 50 and other platforms from 18 to 56. For example, the
        // wizard hat (ID 8) costs 50 or 56.
        if (isMobile == 0)
        {
            hatCosts = new int[9]
            {
                12,
                12,
                18,
                18,
                24,
                24,
                36,
                36,
                50
            };
        }
        else
        {
            hatCosts = new int[9]
            {
                18,
                18,
                24,
                24,
                30,
                36,
                42,
                42,
                56
            };
        }
        ((mainControl)main.GetComponent(typeof(mainControl))).sceneType = 1;
        ((mainControl)main.GetComponent(typeof(mainControl))).frenzyChargeUsed = false;
        // Scale factors cached once; setup methods multiply layout offsets by them.
        aspectMult = ((mainControl)main.GetComponent(typeof(mainControl))).aspectMult;
        zoomMult = ((mainControl)main.GetComponent(typeof(mainControl))).zoomMult;
        zoomGrow = ((mainControl)main.GetComponent(typeof(mainControl))).zoomGrow;
        // One twinkle effect for the whole menu, switched off by textCycle.
        twinkle = (GameObject)Instantiate(twinkleObj, transform.position, transform.rotation);
        mItemPos = Vector3.zero;
        mItemSpacing = Vector2.zero;
        cam = GameObject.FindWithTag("MainCamera");
        // The camera size is multiplied, not set, so zoomMult scales whatever size the camera
        // starts with.
        cam.camera.orthographicSize *= zoomMult;
        screenHalf = new Vector2((float)Screen.width * 0.5f, (float)Screen.height * 0.5f);
        ((mainControl)main.GetComponent(typeof(mainControl))).fade(true);
        menuCube = GameObject.Find("menuCube");
        // Turns the cube to the face for the sub-scene being entered, with the second argument
        // true. Later calls pass false.
        if (((mainControl)main.GetComponent(typeof(mainControl))).gotoSubScene == 1)
        {
            ((menuCubeControl)menuCube.GetComponent(typeof(menuCubeControl))).setSide(((mainControl)main.GetComponent(typeof(mainControl))).storedLevelPage, true);
        }
        else if (((mainControl)main.GetComponent(typeof(mainControl))).gotoSubScene == 2)
        {
            ((menuCubeControl)menuCube.GetComponent(typeof(menuCubeControl))).setSide(5, true);
        }
        else
        {
            ((menuCubeControl)menuCube.GetComponent(typeof(menuCubeControl))).setSide(0, true);
        }
        axoMenu = (GameObject)Instantiate(axoMenuObj, transform.position, transform.rotation);
        jellyfishTotal = 0;
        // Counts collected jellyfish over levels 1–35 and six slots each; only slots equal to 1
        // count, so at most 210.
        for (int i = 1; i < 36; i++)
        {
            int[] jellyScore = ((mainControl)main.GetComponent(typeof(mainControl))).getJellyScore(i);
            for (int j = 0; j < 6; j++)
            {
                if (jellyScore[j] == 1)
                {
                    jellyfishTotal++;
                }
            }
        }
        // Example: 40 collected + 5 extra + 30 bought − 12 spent gives a balance of 58.
        jellyfishTotal += ((mainControl)main.GetComponent(typeof(mainControl))).jellyfishExtra;
        jellyfishTotal += ((mainControl)main.GetComponent(typeof(mainControl))).inAppArray[0];
        jellyfishTotal -= ((mainControl)main.GetComponent(typeof(mainControl))).jellyfishSpent;
        GameObject obj = (GameObject)Instantiate(oddityObj, Vector3.zero, new Quaternion(0f, 0f, 0f, 0f));
        // The oddity object starts in mode 1 when mainControl.ggg is set and mode 2 otherwise.
        if (((mainControl)main.GetComponent(typeof(mainControl))).ggg)
        {
            ((oddityControl)obj.GetComponent(typeof(oddityControl))).startUp(1);
        }
        else
        {
            ((oddityControl)obj.GetComponent(typeof(oddityControl))).startUp(2);
        }
        ((oddityControl)obj.GetComponent(typeof(oddityControl))).setPos(2);
    }

    /// <summary>
    /// Chooses the first screen from mainControl.gotoSubScene and storedLevelPage, unless a coin
    /// milestone forces world 4 and starts the unlock sequence.
    /// </summary>
    private void initiateMenu()
    {
        int subScene = ((mainControl)main.GetComponent(typeof(mainControl))).gotoSubScene;
        int levelPage = ((mainControl)main.GetComponent(typeof(mainControl))).storedLevelPage;
        // Milestones are only checked before progress 3, so each one fires once its progress value
        // is saved.
        if (((mainControl)main.GetComponent(typeof(mainControl))).progress < 3)
        {
            int coinTotal = 0;
            // Sums coin flags for levels 1–35; each level holds 0 or 1 coin.
            for (int i = 1; i < 36; i++)
            {
                coinTotal += ((mainControl)main.GetComponent(typeof(mainControl))).coins[i];
            }
            // Thirty coins before progress 2 starts sequence 1, which unlocks world 4 (the
            // Twilight Forest), and opens level page 4.
            if (((mainControl)main.GetComponent(typeof(mainControl))).progress < 2 && coinTotal == 30)
            {
                subScene = 1;
                levelPage = 4;
                coinEvent = 1;
                ((menuCubeControl)menuCube.GetComponent(typeof(menuCubeControl))).setSide(4, false);
            }
            // All 35 coins start sequence 10, which unlocks the final stage. The two checks cannot
            // both pass, because the totals differ.
            if (coinTotal == 35)
            {
                coinEvent = 10;
                ((menuCubeControl)menuCube.GetComponent(typeof(menuCubeControl))).setSide(4, false);
                subScene = 1;
                levelPage = 4;
            }
        }
        // Sub-scene 0 is the main menu, 1 a level page, 2 race select and 3 the online shop at
        // page mSubType (1 until a shop page is chosen).
        if (subScene == 0)
        {
            setupMainMenu();
        }
        if (subScene == 1)
        {
            ((menuCubeControl)menuCube.GetComponent(typeof(menuCubeControl))).setSide(levelPage, false);
            setupLevelSelect(levelPage);
        }
        if (subScene == 2)
        {
            ((menuCubeControl)menuCube.GetComponent(typeof(menuCubeControl))).setSide(5, false);
            setupRace();
        }
        if (subScene == 3)
        {
            setupOnlineShop(mSubType);
        }
    }

    public virtual void Update()
    {
        // Drops pending reward jellyfish while any remain.
        if (jellyFallTotal > 0)
        {
            updateJellyFall();
        }
        // Runs once each time waitCounter is below 15. When it crosses 15 it shows the queued info
        // message page or builds the menu, then stays idle until removeInfoBox or a purchase
        // lowers waitCounter again.
        if (waitCounter < 15f)
        {
            waitCounter += Time.deltaTime * 25f;
            if (waitCounter >= 15f)
            {
                // A non-zero mainControl.infoReady means a message is queued. The blocks below
                // pick the text for the current page from infoID and infoCurrent.
                int infoID = ((mainControl)main.GetComponent(typeof(mainControl))).infoReady;
                if (infoID > 0)
                {
                    // Race-result messages (150–169) and the plain unlock notice 9 keep the
                    // current music; the others switch to track 0.
                    if (infoID != 9 && (infoID < 150 || infoID >= 170))
                    {
                        ((musicControl)main.GetComponent(typeof(musicControl))).playMusic(0);
                    }
                    // The box appears at the camera's position at height 5. Some messages move it
                    // down 2.85 on z to leave room for the character.
                    Vector3 position = cam.transform.position;
                    position.y = 5f;
                    string title = string.Empty;
                    string str = string.Empty;
                    string str2 = string.Empty;
                    // A world-clear message has two pages. The last page resets infoCurrent and
                    // sets gotoSubScene and storedLevelPage, so the menu opens on the next world's
                    // level page (here page 2).
                    if (infoID == 1)
                    {
                        if (infoCurrent == 0)
                        {
                            title = "CONGRATULATIONS!";
                            str = "YOU'VE CLEARED THE";
                            str2 = "MELLOW GARDEN!";
                            infoCurrent++;
                        }
                        else
                        {
                            title = "IT'S TIME TO";
                            str = "FIND MORE CAKE...";
                            ((mainControl)main.GetComponent(typeof(mainControl))).gotoSubScene = 1;
                            ((mainControl)main.GetComponent(typeof(mainControl))).storedLevelPage = 2;
                            infoCurrent = 0;
                        }
                    }
                    if (infoID == 2)
                    {
                        if (infoCurrent == 0)
                        {
                            title = "CONGRATULATIONS!";
                            str = "YOU'VE CLEARED";
                            str2 = "GELATOPIA!";
                            infoCurrent++;
                        }
                        else
                        {
                            title = "IT'S TIME TO";
                            str = "FIND MORE CAKE...";
                            ((mainControl)main.GetComponent(typeof(mainControl))).gotoSubScene = 1;
                            ((mainControl)main.GetComponent(typeof(mainControl))).storedLevelPage = 3;
                            infoCurrent = 0;
                        }
                    }
                    // The third world's message has three pages and ends on level page 4.
                    if (infoID == 3)
                    {
                        if (infoCurrent == 0)
                        {
                            title = "CONGRATULATIONS!";
                            str = "YOU'VE CLEARED THE";
                            str2 = "FIERY FORT!";
                            infoCurrent++;
                        }
                        else if (infoCurrent == 1)
                        {
                            title = "ONE MORE SLICE";
                            str = "OF CAKE REMAINS.";
                            infoCurrent++;
                        }
                        else if (infoCurrent == 2)
                        {
                            title = "FIND EVERY COIN TO";
                            str = "UNLOCK THE PATH!";
                            ((mainControl)main.GetComponent(typeof(mainControl))).gotoSubScene = 1;
                            ((mainControl)main.GetComponent(typeof(mainControl))).storedLevelPage = 4;
                            infoCurrent = 0;
                        }
                    }
                    if (infoID == 4)
                    {
                        if (infoCurrent == 0)
                        {
                            title = "CONGRATULATIONS!";
                            str = "YOU'VE CLEARED THE";
                            str2 = "TWILIGHT FOREST!";
                            infoCurrent++;
                        }
                        else if (infoCurrent == 1)
                        {
                            title = "YOU ATE ALL OF";
                            str = "THE BUBBLE CAKE.";
                            infoCurrent++;
                        }
                        else if (infoCurrent == 2)
                        {
                            title = "IS THERE NO MORE";
                            str = "LEFT IN WORLD?";
                            ((mainControl)main.GetComponent(typeof(mainControl))).gotoSubScene = 1;
                            ((mainControl)main.GetComponent(typeof(mainControl))).storedLevelPage = 4;
                            infoCurrent = 0;
                        }
                    }
                    // The first page announces mainControl.levelsUnlocked. Message 10 then has
                    // three racing pages (infoCurrent 1–3), and 11–13 each have one page that
                    // plays the unlock sound.
                    if (infoID >= 10 && infoID <= 13)
                    {
                        if (infoCurrent == 0)
                        {
                            title = "STAGE " + ((mainControl)main.GetComponent(typeof(mainControl))).levelsUnlocked;
                            str = "UNLOCKED!";
                            infoCurrent++;
                        }
                        else
                        {
                            // Else-if chains keep a page from running twice in one frame after
                            // infoCurrent is incremented.
                            if (infoID == 10)
                            {
                                if (infoCurrent == 1)
                                {
                                    GameObject.Find("fx_unlock").audio.Play();
                                    title = "YOU'VE UNLOCKED THE";
                                    str = "1ST COURSE OF THE";
                                    str2 = "RACING MINI GAME!";
                                    infoCurrent++;
                                }
                                else if (infoCurrent == 2)
                                {
                                    title = "YOU CAN CHOOSE TO PLAY";
                                    str = "IT AFTER CLICKING ON";
                                    str2 = "THE START GAME BUTTON.";
                                    infoCurrent++;
                                }
                                else if (infoCurrent == 3)
                                {
                                    title = "DO WELL AND YOU CAN";
                                    str = "WIN SOME JELLYFISH!";
                                    str2 = "GOOD LUCK!";
                                    infoCurrent = 0;
                                }
                            }
                            if (infoID == 11 && infoCurrent == 1)
                            {
                                GameObject.Find("fx_unlock").audio.Play();
                                title = "YOU'VE UNLOCKED THE";
                                str = "2ND COURSE OF THE";
                                str2 = "RACING MINI GAME!";
                                infoCurrent = 0;
                            }
                            if (infoID == 12 && infoCurrent == 1)
                            {
                                GameObject.Find("fx_unlock").audio.Play();
                                title = "YOU'VE UNLOCKED THE";
                                str = "3RD COURSE OF THE";
                                str2 = "RACING MINI GAME!";
                                infoCurrent = 0;
                            }
                            if (infoID == 13 && infoCurrent == 1)
                            {
                                GameObject.Find("fx_unlock").audio.Play();
                                title = "YOU'VE UNLOCKED THE";
                                str = "FINAL COURSE OF THE";
                                str2 = "RACING MINI GAME!";
                                infoCurrent = 0;
                            }
                        }
                    }
                    if (infoID == 9)
                    {
                        title = "STAGE " + ((mainControl)main.GetComponent(typeof(mainControl))).levelsUnlocked;
                        str = "UNLOCKED!";
                    }
                    // Hat messages (100–149) are moved down so they do not cover the character
                    // wearing the hat.
                    if (infoID >= 100 && infoID < 150)
                    {
                        position.z -= 2.85f;
                    }
                    // Each hat message has two pages: the name, then a flavour line.
                    if (infoID == 100)
                    {
                        if (infoCurrent == 0)
                        {
                            title = "YOU GOT THE";
                            str = "WOOLLY HAT";
                            infoCurrent++;
                        }
                        else if (infoCurrent == 1)
                        {
                            title = "IT'S NICE";
                            str = "AND COZY.";
                            infoCurrent = 0;
                        }
                    }
                    if (infoID == 101)
                    {
                        if (infoCurrent == 0)
                        {
                            title = "YOU GOT THE";
                            str = "BASEBALL CAP!";
                            infoCurrent++;
                        }
                        else if (infoCurrent == 1)
                        {
                            title = "YOU ARE NOW";
                            str = "OFFICIALLY COOL.";
                            infoCurrent = 0;
                        }
                    }
                    if (infoID == 102)
                    {
                        if (infoCurrent == 0)
                        {
                            title = "YOU GOT THE";
                            str = "SANTA HAT!";
                            infoCurrent++;
                        }
                        else if (infoCurrent == 1)
                        {
                            title = "MERRY";
                            str = "CHRISTMAS!";
                            infoCurrent = 0;
                        }
                    }
                    if (infoID == 103)
                    {
                        if (infoCurrent == 0)
                        {
                            title = "YOU GOT THE";
                            str = "PORCUPINE CAP!";
                            infoCurrent++;
                        }
                        else if (infoCurrent == 1)
                        {
                            title = "BE CAREFUL NOT";
                            str = "TO HAVE SOMEONE'S";
                            str2 = "EYE OUT!";
                            infoCurrent = 0;
                        }
                    }
                    if (infoID == 104)
                    {
                        if (infoCurrent == 0)
                        {
                            title = "YOU GOT THE";
                            str = "TOP HAT!";
                            infoCurrent++;
                        }
                        else if (infoCurrent == 1)
                        {
                            title = "WHAT A";
                            str = "DISTINGUISHED";
                            str2 = "GENTLEMAN!";
                            infoCurrent = 0;
                        }
                    }
                    if (infoID == 105)
                    {
                        if (infoCurrent == 0)
                        {
                            title = "YOU GOT THE";
                            str = "BANDANNA!";
                            infoCurrent++;
                        }
                        else if (infoCurrent == 1)
                        {
                            title = "HADOUKEN!!";
                            infoCurrent = 0;
                        }
                    }
                    if (infoID == 106)
                    {
                        if (infoCurrent == 0)
                        {
                            title = "YOU GOT THE";
                            str = "PIRATE HAT!";
                            infoCurrent++;
                        }
                        else if (infoCurrent == 1)
                        {
                            title = "AARRRRR!!";
                            infoCurrent = 0;
                        }
                    }
                    if (infoID == 107)
                    {
                        if (infoCurrent == 0)
                        {
                            title = "YOU GOT THE";
                            str = "VIKING HELMET!";
                            infoCurrent++;
                        }
                        else if (infoCurrent == 1)
                        {
                            title = "BY THE POWER";
                            str = "OF ODIN!";
                            infoCurrent = 0;
                        }
                    }
                    if (infoID == 108)
                    {
                        if (infoCurrent == 0)
                        {
                            title = "YOU GOT THE";
                            str = "WIZARD HAT!";
                            infoCurrent++;
                        }
                        else if (infoCurrent == 1)
                        {
                            title = "YOU ARE NO MERE";
                            str = "CONJURER OF";
                            str2 = "CHEAP TRICKS.";
                            infoCurrent = 0;
                        }
                    }
                    // Finishing the game takes three pages. The second page equips hat 9 (the
                    // crown) and saves, and the last page returns to the main menu on page 1.
                    if (infoID == 5)
                    {
                        if (infoCurrent == 0)
                        {
                            title = "CONGRATULATIONS!";
                            str = "YOU'VE FINISHED";
                            str2 = "THE GAME!";
                            infoCurrent++;
                        }
                        else if (infoCurrent == 1)
                        {
                            title = "YOU HAVE BEEN";
                            str = "AWARDED A CROWN";
                            str2 = "FOR YOUR EFFORTS!";
                            ((hatHandler)axoMenu.GetComponent(typeof(hatHandler))).changeHat(9);
                            ((axoMenuControl)axoMenu.GetComponent(typeof(axoMenuControl))).activate(2);
                            ((mainControl)main.GetComponent(typeof(mainControl))).hatCurrent = 9;
                            ((mainControl)main.GetComponent(typeof(mainControl))).saveData();
                            position.z -= 2.85f;
                            infoCurrent++;
                        }
                        else if (infoCurrent == 2)
                        {
                            title = "CONSIDER YOURSELF";
                            str = "ROYALTY!";
                            position.z -= 2.85f;
                            ((mainControl)main.GetComponent(typeof(mainControl))).gotoSubScene = 0;
                            ((mainControl)main.GetComponent(typeof(mainControl))).storedLevelPage = 1;
                            infoCurrent = 0;
                        }
                    }
                    // Follow-up for the first hat bought. It is queued below with infoCurrent set
                    // to 5, so its pages are 5 and 6, not 0 and 1.
                    if (infoID == 115)
                    {
                        if (infoCurrent == 5)
                        {
                            title = "HUZZAH!";
                            str = "YOU GOT YOUR";
                            str2 = "FIRST HAT!";
                            infoCurrent++;
                        }
                        else if (infoCurrent == 6)
                        {
                            if (isMobile == 0)
                            {
                                title = "CLICK ON SALA";
                            }
                            else
                            {
                                title = "TAP SALA";
                            }
                            str = "TO CHANGE HATS!";
                            infoCurrent = 0;
                        }
                    }
                    // Welcome message with a single page.
                    if (infoID == 120 && infoCurrent == 0)
                    {
                        title = "WELCOME TO";
                        str = "THE WORLD OF";
                        str2 = "SALAWANDER!";
                        infoCurrent = 0;
                        ((axoMenuControl)axoMenu.GetComponent(typeof(axoMenuControl))).activate(2);
                    }
                    // Race placements 150–157 each have one page. Places 4th to last (153–157)
                    // also trigger character event 3.
                    if (infoID == 150)
                    {
                        title = "YOU FINISHED 1ST!!";
                        str = "GREAT JOB!";
                        infoCurrent = 0;
                        position.z -= 2.85f;
                        ((axoMenuControl)axoMenu.GetComponent(typeof(axoMenuControl))).activate(2);
                    }
                    if (infoID == 151)
                    {
                        title = "YOU FINISHED 2ND!";
                        str = "SO CLOSE!";
                        infoCurrent = 0;
                        ((axoMenuControl)axoMenu.GetComponent(typeof(axoMenuControl))).activate(0);
                    }
                    if (infoID == 152)
                    {
                        title = "YOU FINISHED 3RD!";
                        str = "NICE TRY!";
                        infoCurrent = 0;
                        ((axoMenuControl)axoMenu.GetComponent(typeof(axoMenuControl))).activate(0);
                    }
                    if (infoID == 153)
                    {
                        title = "YOU FINISHED 4TH!";
                        str = "BETTER LUCK";
                        str2 = "NEXT TIME!";
                        infoCurrent = 0;
                        ((axoMenuControl)axoMenu.GetComponent(typeof(axoMenuControl))).activate(0);
                        ((axoMenuControl)axoMenu.GetComponent(typeof(axoMenuControl))).axoEvent(3);
                    }
                    if (infoID == 154)
                    {
                        title = "YOU FINISHED 5TH!";
                        str = "YOU CAN DO BETTER!";
                        infoCurrent = 0;
                        ((axoMenuControl)axoMenu.GetComponent(typeof(axoMenuControl))).activate(0);
                        ((axoMenuControl)axoMenu.GetComponent(typeof(axoMenuControl))).axoEvent(3);
                    }
                    if (infoID == 155)
                    {
                        title = "YOU FINISHED 6TH!";
                        str = "DON'T GIVE UP!";
                        infoCurrent = 0;
                        ((axoMenuControl)axoMenu.GetComponent(typeof(axoMenuControl))).activate(0);
                        ((axoMenuControl)axoMenu.GetComponent(typeof(axoMenuControl))).axoEvent(3);
                    }
                    if (infoID == 156)
                    {
                        title = "YOU FINISHED 7TH!";
                        str = "UNLUCKY!";
                        infoCurrent = 0;
                        ((axoMenuControl)axoMenu.GetComponent(typeof(axoMenuControl))).activate(0);
                        ((axoMenuControl)axoMenu.GetComponent(typeof(axoMenuControl))).axoEvent(3);
                    }
                    if (infoID == 157)
                    {
                        title = "YOU FINISHED LAST!";
                        str = "BOOOOO!";
                        infoCurrent = 0;
                        ((axoMenuControl)axoMenu.GetComponent(typeof(axoMenuControl))).activate(0);
                        ((axoMenuControl)axoMenu.GetComponent(typeof(axoMenuControl))).axoEvent(3);
                    }
                    // First place takes two pages; the second page queues 2 falling jellyfish and
                    // plays the reward sound.
                    if (infoID == 160)
                    {
                        position.z -= 2.85f;
                        if (infoCurrent == 0)
                        {
                            title = "CONGRATULATIONS!";
                            str = "YOU FINISHED 1ST!";
                            ((axoMenuControl)axoMenu.GetComponent(typeof(axoMenuControl))).activate(2);
                            infoCurrent++;
                        }
                        else if (infoCurrent == 1)
                        {
                            title = "YOU WON";
                            str = "2 JELLYFISH!";
                            jellyFallTotal += 2;
                            GameObject.Find("fx_chaChing").audio.Play();
                            infoCurrent = 0;
                        }
                    }
                    // Beating the golden worm gives 3 falling jellyfish. If every course's races
                    // entry is 3, two more pages follow; otherwise the message ends.
                    if (infoID == 161)
                    {
                        position.z -= 2.85f;
                        if (infoCurrent == 0)
                        {
                            title = "CONGRATULATIONS!";
                            str = "YOU BEAT THE";
                            str2 = "GOLDEN WORM!";
                            ((axoMenuControl)axoMenu.GetComponent(typeof(axoMenuControl))).activate(2);
                            infoCurrent++;
                        }
                        else if (infoCurrent == 1)
                        {
                            title = "YOU'VE MASTERED";
                            str = "THIS COURSE!";
                            infoCurrent++;
                        }
                        else if (infoCurrent == 2)
                        {
                            title = "YOU WON";
                            str = "3 JELLYFISH!";
                            jellyFallTotal += 3;
                            GameObject.Find("fx_chaChing").audio.Play();
                            if (((mainControl)main.GetComponent(typeof(mainControl))).races[0] == 3 && ((mainControl)main.GetComponent(typeof(mainControl))).races[1] == 3 && ((mainControl)main.GetComponent(typeof(mainControl))).races[2] == 3 && ((mainControl)main.GetComponent(typeof(mainControl))).races[3] == 3)
                            {
                                infoCurrent++;
                            }
                            else
                            {
                                infoCurrent = 0;
                            }
                        }
                        else if (infoCurrent == 3)
                        {
                            GameObject.Find("fx_unlock").audio.Play();
                            title = "INCREDIBLE!";
                            str = "YOU'VE MASTERED";
                            str2 = "EVERY COURSE!";
                            infoCurrent++;
                        }
                        else if (infoCurrent == 4)
                        {
                            title = "YOU'RE THE FASTEST";
                            str = "SALAMANDER THAT";
                            str2 = "EVER LIVED!!";
                            infoCurrent = 0;
                        }
                    }
                    // Purchase messages 170–175 are moved down, and the character cheers on the
                    // first page.
                    if (infoID >= 170 && infoID <= 175)
                    {
                        position.z -= 2.85f;
                        if (infoCurrent == 0)
                        {
                            ((axoMenuControl)axoMenu.GetComponent(typeof(axoMenuControl))).activate(2);
                        }
                    }
                    // The jellyfish purchase has one page and drops inAppGain[0] (30) falling
                    // jellyfish.
                    if (infoID == 170)
                    {
                        if (infoCurrent == 0)
                        {
                            title = "YOU GAINED";
                            str = "" + jellyfishGainStr + " JELLYFISH!";
                            jellyFallTotal += inAppGain[0];
                            infoCurrent = 0;
                        }
                    }
                    if (infoID == 171)
                    {
                        if (infoCurrent == 0)
                        {
                            title = "YOU'LL NOW START";
                            str = "EVERY STAGE WITH";
                            str2 = "4 LIVES INSTEAD OF 2!";
                            infoCurrent++;
                        }
                        else if (infoCurrent == 1)
                        {
                            title = "THAT'LL MAKE LIFE";
                            str = "A BIT EASIER!";
                            infoCurrent = 0;
                        }
                    }
                    if (infoID == 172)
                    {
                        if (infoCurrent == 0)
                        {
                            title = "FROGS WILL GIVE YOU A";
                            str = "PLACE TO START FROM IF";
                            str2 = "YOU'RE OUT OF LIVES!";
                            infoCurrent++;
                        }
                        else if (infoCurrent == 1)
                        {
                            title = "IT'S ABOUT TIME THOSE";
                            str = "LAZY AMPHIBIANS DID";
                            str2 = "SOMETHING USEFUL!";
                            infoCurrent = 0;
                        }
                    }
                    if (infoID == 173)
                    {
                        if (infoCurrent == 0)
                        {
                            title = "GOLDEN ARROWS WILL";
                            str = "NOW DIRECT YOU TO THE";
                            str2 = "HIDDEN COIN ON EVERY STAGE!";
                            infoCurrent++;
                        }
                        else if (infoCurrent == 1)
                        {
                            title = "LET'S GO HUNT DOWN";
                            str = "THOSE ELUSIVE COINS!";
                            infoCurrent = 0;
                        }
                    }
                    if (infoID == 174)
                    {
                        if (infoCurrent == 0)
                        {
                            title = "YOU CAN NOW CHOOSE TO";
                            str = "GO INTO A FRENZY WHENEVER";
                            str2 = "YOU START A STAGE!";
                            infoCurrent++;
                        }
                        else if (infoCurrent == 1)
                        {
                            title = "BE SURE NOT TO QUIT THE";
                            str = "STAGE WHEN THIS IS ACTIVE";
                            str2 = "OR YOU'LL LOSE IT!";
                            infoCurrent = 0;
                        }
                    }
                    if (infoID == 175)
                    {
                        if (infoCurrent == 0)
                        {
                            title = "YOU'VE UNLOCKED THE";
                            str = "RACING MINI GAME!";
                            infoCurrent++;
                        }
                        else if (infoCurrent == 1)
                        {
                            title = "YOU CAN CHOOSE TO PLAY";
                            if (isMobile == 0)
                            {
                                str = "IT AFTER CLICKING ON";
                            }
                            else
                            {
                                str = "IT AFTER TAPPING ON";
                            }
                            str2 = "THE START GAME BUTTON.";
                            infoCurrent++;
                        }
                        else if (infoCurrent == 2)
                        {
                            title = "DO WELL AND YOU CAN";
                            str = "WIN SOME JELLYFISH!";
                            str2 = "GOOD LUCK!";
                            infoCurrent = 0;
                        }
                    }
                    // Strings not set by the branches above stay empty, so fewer lines of text are
                    // shown.
                    GameObject gameObject = (GameObject)Instantiate(infoBoxObj, position, transform.rotation);
                    ((infoBoxControl)gameObject.GetComponent(typeof(infoBoxControl))).setType(title, str, str2, 1);
                    // When a message ends (infoCurrent 0), a hat message with firstHat still 0
                    // chains into message 115 and saves the flag; otherwise infoReady is cleared.
                    // Then hat messages return to the main menu and purchase messages to the
                    // online shop.
                    if (infoCurrent == 0)
                    {
                        if (infoID >= 100 && infoID <= 110 && ((mainControl)main.GetComponent(typeof(mainControl))).firstHat == 0)
                        {
                            ((mainControl)main.GetComponent(typeof(mainControl))).infoReady = 115;
                            infoCurrent = 5;
                            ((mainControl)main.GetComponent(typeof(mainControl))).firstHat = 1;
                            ((mainControl)main.GetComponent(typeof(mainControl))).saveData();
                        }
                        else
                        {
                            ((mainControl)main.GetComponent(typeof(mainControl))).infoReady = 0;
                        }
                        if (infoID >= 100 && infoID <= 110)
                        {
                            ((mainControl)main.GetComponent(typeof(mainControl))).gotoSubScene = 0;
                        }
                        if (infoID >= 170 && infoID <= 175)
                        {
                            ((mainControl)main.GetComponent(typeof(mainControl))).gotoSubScene = 3;
                        }
                    }
                    // Re-enables clicks so the box can be dismissed; removeInfoBox then builds the
                    // menu or arms the next page.
                    finishGenerating();
                }
                else
                {
                    // Nothing queued, so the first screen is built straight away.
                    initiateMenu();
                }
            }
        }
        // Places one grid item per tick until mItemLimit is reached.
        if (stateCurrent == 1)
        {
            mCounter += Time.deltaTime * 25f;
            if (mCounter >= (float)mCounterLimit)
            {
                mCounter = 0f;
                string text = null;
                // Awards (mType 6) place boxes at fixed positions and use no label.
                if (mType != 6)
                {
                    text = txtStorage[mItem];
                    // Centres each row. On the level grid (5 columns, spacing 2.2), item 0 lands
                    // at x = 0 − 4 × 1.1 = −4.4 and item 4 at 8.8 − 4.4 = 4.4.
                    mItemPos.x = (float)(mItem % mRowX) * mItemSpacing.x - (float)(mRowX - 1) * (mItemSpacing.x * 0.5f);
                    // Row 0 of the level grid (mItemY −1.45) gets y = 0 + 1.45 + 0.45 = 1.9; row 1
                    // gets −2.2 + 1.45 + 0.45 = −0.3.
                    mItemPos.y = (float)(mItem / mRowX) * -mItemSpacing.y - mItemY;
                    mItemPos.y += 0.45f;
                }
                float size = 3f;
                // Hat ID = mItem + (mSubType − 1) × 3, so item 1 on page 2 is hat 4. Owned hats
                // get a green label.
                if (mType == 5)
                {
                    size = 1.6f;
                    string text2 = txtStorage2[mItem];
                    string colour = "blue";
                    int hatID = mItem + (mSubType - 1) * 3;
                    int owned = ((mainControl)main.GetComponent(typeof(mainControl))).hatsOwned[hatID];
                    if (owned == 1)
                    {
                        colour = "green";
                    }
                    // A single-line label spawns its blob itself under generateType 6. A two-line
                    // label writes both lines with generateType 0, then uses a blank " " text
                    // under 6 so only one blob is spawned.
                    if (text2 == string.Empty)
                    {
                        createText(text, mItemPos.x, mItemPos.y, 0, size, 20, "middle", 0, colour, 0);
                    }
                    else
                    {
                        generateType = 0;
                        createText(text, mItemPos.x, mItemPos.y + 0.29f, 0, size, 20, "middle", 0, colour, 0);
                        createText(text2, mItemPos.x, mItemPos.y - 0.29f, 0, size, 20, "middle", 0, colour, 0);
                        generateType = 6;
                        createText(" ", mItemPos.x, mItemPos.y, 0, size, 20, "middle", 0, "blue", 0);
                    }
                    // Unowned hats show a price and a jellyfish icon (generateType 7). The price
                    // is yellow if the balance covers it and red otherwise.
                    if (owned == 0)
                    {
                        string text3 = "red";
                        string str = hatCosts[hatID] + "";
                        if (jellyfishTotal >= hatCosts[hatID])
                        {
                            text3 = "yellow";
                        }
                        generateType = 7;
                        createText(str, mItemPos.x + 0.17f, mItemPos.y - 1.325f, 0, 2.45f, 20, "left", 0, text3, 0);
                        generateType = 6;
                    }
                    // generateType goes back to 6 after each extra text so the next grid item
                    // still spawns its hat blob.
                    if (owned == 1)
                    {
                        generateType = 0;
                        createText("SOLD OUT", mItemPos.x, mItemPos.y - 1.325f, 0, 1.35f, 20, "middle", 0, "red", 10);
                        generateType = 6;
                    }
                }
                // Online items use the same two-line scheme with generateType 15. Their ID is
                // computed the same way, so page 2 holds items 3–5.
                if (mType == 12)
                {
                    size = 1.6f;
                    int itemID = mItem + (mSubType - 1) * 3;
                    string colour2 = "blue";
                    string text4 = txtStorage2[mItem];
                    if (text4 == string.Empty)
                    {
                        createText(text, mItemPos.x, mItemPos.y, 0, size, 20, "middle", 0, colour2, 0);
                    }
                    else
                    {
                        generateType = 0;
                        createText(text, mItemPos.x, mItemPos.y + 0.29f, 0, size, 20, "middle", 0, colour2, 0);
                        createText(text4, mItemPos.x, mItemPos.y - 0.29f, 0, size, 20, "middle", 0, colour2, 0);
                        generateType = 15;
                        createText(" ", mItemPos.x, mItemPos.y, 0, size, 20, "middle", 0, "blue", 0);
                    }
                    // Sold out when the owned count reaches the item's limit; for example, 210
                    // jellyfish is at least 200.
                    if (((mainControl)main.GetComponent(typeof(mainControl))).inAppArray[itemID] >= inAppLimit[itemID])
                    {
                        generateType = 0;
                        createText("SOLD OUT", mItemPos.x, mItemPos.y - 1.325f, 0, 1.35f, 20, "middle", 0, "red", 10);
                        generateType = 15;
                    }
                }
                // The level grid's generateType 1, set by setupLevelSelect, makes createText spawn
                // a level blob under each number.
                if (mType == 1)
                {
                    createText(text, mItemPos.x, mItemPos.y, 0, size, 20, "middle", 0, "blue", 0);
                }
                // Award boxes step down by 1.85 on z: 2.475, 0.625 and −1.225. The award ID =
                // mItem + (mSubType − 1) × 3, so page 8 shows awards 21–23.
                if (mType == 6)
                {
                    mItemPos = new Vector3(-4.1f, 1f, (float)mItem * -1.85f + 2.475f);
                    int tID = mItem + (mSubType - 1) * 3;
                    GameObject gameObject = (GameObject)Instantiate(acObj, mItemPos, new Quaternion(0f, 0f, 0f, 0f));
                    ((acBoxControl)gameObject.GetComponent(typeof(acBoxControl))).setType(tID, 1, slideDir);
                    Vector3 pos = mItemPos;
                    pos.x = 0f;
                    pos.y = -2f;
                    GameObject gameObject2 = (GameObject)Instantiate(acBarObj, pos, new Quaternion(0f, 0f, 0f, 0f));
                }
                // On top of the grid position, each course moves 2.05 further down. With 4 columns
                // and 4 items, x runs from −5.98 (item 0) to 1.52 (item 3), so the courses form a
                // diagonal.
                if (mType == 9)
                {
                    mItemPos.x -= 2.23f;
                    mItemPos.y -= (float)mItem * 2.05f;
                    size = 2.75f;
                    createText(text, mItemPos.x, mItemPos.y, 0, size, 20, "middle", 0, "blue", 0);
                }
                // finishGenerating ends generation and resets mItem.
                mItem++;
                if (mItem == mItemLimit)
                {
                    finishGenerating();
                }
            }
        }
        // When the transition countdown ends, every object the current screen may own is removed,
        // then the recorded action is dispatched.
        if (readyCounter > 0f)
        {
            readyCounter -= Time.deltaTime * 25f;
            if (readyCounter <= 0f)
            {
                readyCounter = 0f;
                if (splat)
                {
                    ((splatControl)splat.GetComponent(typeof(splatControl))).kill();
                }
                for (int i = 0; i < 4; i++)
                {
                    if (timers[i])
                    {
                        ((timerControl)timers[i].GetComponent(typeof(timerControl))).kill();
                    }
                }
                for (int j = 0; j < 3; j++)
                {
                    if (storeItem[j])
                    {
                        ((storeControl)storeItem[j].GetComponent(typeof(storeControl))).kill();
                    }
                }
                if (targ)
                {
                    ((targetControl)targ.GetComponent(typeof(targetControl))).kill();
                }
                for (int k = 0; k < 4; k++)
                {
                    if (timerHolder[k])
                    {
                        ((raceTimerControl)timerHolder[k].GetComponent(typeof(raceTimerControl))).kill();
                    }
                }
                // The cycle helpers find objects by tag and tell each one to kill itself, so
                // anything spawned without these tags survives the transition.
                hatCycle(0);
                textCycle(1);
                menuBlobCycle(1);
                coinCycle(1);
                jellyfishCycle(1);
                awardBarCycle(1);
                if (hasCoinOutline)
                {
                    UnityEngine.Object.Destroy(coinOutline);
                }
                // Arrows page the current screen: subtype 0 goes back one page and 1 forward.
                if (typeReady == "arrow")
                {
                    if (mType == 1)
                    {
                        if (subTypeReady == 0)
                        {
                            setupLevelSelect(mSubType - 1);
                        }
                        else
                        {
                            setupLevelSelect(mSubType + 1);
                        }
                    }
                    if (mType == 5)
                    {
                        if (subTypeReady == 0)
                        {
                            setupHatShop(mSubType - 1);
                        }
                        else
                        {
                            setupHatShop(mSubType + 1);
                        }
                    }
                    if (mType == 12)
                    {
                        if (subTypeReady == 0)
                        {
                            setupOnlineShop(mSubType - 1);
                        }
                        else
                        {
                            setupOnlineShop(mSubType + 1);
                        }
                    }
                    // Awards set the slide direction before rebuilding; setupAwards wraps page 0
                    // to 8 and 9 to 1.
                    if (mType == 6)
                    {
                        if (subTypeReady == 0)
                        {
                            slideDir = 1;
                            setupAwards(mSubType - 1);
                        }
                        else
                        {
                            slideDir = -1;
                            setupAwards(mSubType + 1);
                        }
                    }
                }
                ((mainControl)main.GetComponent(typeof(mainControl))).awardCycle(1, slideDir);
                // Issued at the end of the 35-coin sequence, so the rebuilt world 4 shows the
                // unlocked final blob.
                if (typeReady == "final stage unlocked")
                {
                    setupLevelSelect(4);
                }
                // Subtype 0 opens the detail screen for typeIDReady. Subtype 1 on the level grid
                // goes to scene 9 with level 36. Subtype 2 opens the hat or item detail, depending
                // on the shop.
                if (typeReady == "blob")
                {
                    if (subTypeReady == 0)
                    {
                        setupLevelChosen();
                    }
                    if (subTypeReady == 1 && mType == 1)
                    {
                        ((mainControl)main.GetComponent(typeof(mainControl))).gotoScene = 9;
                        ((mainControl)main.GetComponent(typeof(mainControl))).levelCurrent = 36;
                        ((mainControl)main.GetComponent(typeof(mainControl))).fade(false);
                    }
                    if (subTypeReady == 2)
                    {
                        if (mType == 5)
                        {
                            setupHatChosen();
                        }
                        if (mType == 12)
                        {
                            setupItemChosen();
                        }
                    }
                }
                // Courses whose races value is at least 2 offer the challenge screen first; the
                // others start straight away.
                if (typeReady == "race")
                {
                    if (((mainControl)main.GetComponent(typeof(mainControl))).races[typeIDReady] >= 2)
                    {
                        setupChallenge();
                    }
                    else
                    {
                        startRace(true);
                    }
                }
                if (typeReady == "time")
                {
                    setupTimeTarget();
                }
                // Subtype 0 is the yes button on a confirm row; its effect depends on mType.
                if (typeReady == "confirm")
                {
                    if (subTypeReady == 0)
                    {
                        if (mType == 1 || mType == 7)
                        {
                            // Accepting the frenzy prompt spends one charge and saves before the
                            // level loads, and marks the charge as used for mainControl.
                            if (mType == 7)
                            {
                                ((mainControl)main.GetComponent(typeof(mainControl))).inAppArray[4]--;
                                ((mainControl)main.GetComponent(typeof(mainControl))).saveData();
                                ((mainControl)main.GetComponent(typeof(mainControl))).frenzyChargeUsed = true;
                            }
                            ((mainControl)main.GetComponent(typeof(mainControl))).gotoScene = 0;
                            ((mainControl)main.GetComponent(typeof(mainControl))).levelCurrent = typeIDReady;
                            ((mainControl)main.GetComponent(typeof(mainControl))).fade(false);
                        }
                        // Wipes the saved data and leaves for scene 2 on sub-scene 0.
                        if (mType == 4)
                        {
                            ((mainControl)main.GetComponent(typeof(mainControl))).wipeData();
                            ((mainControl)main.GetComponent(typeof(mainControl))).gotoScene = 2;
                            ((mainControl)main.GetComponent(typeof(mainControl))).gotoSubScene = 0;
                            ((mainControl)main.GetComponent(typeof(mainControl))).fade(false);
                        }
                        // Buying a hat records ownership and spending, and takes the cost from the
                        // local balance, so shop colours are right without recounting.
                        if (mType == 5)
                        {
                            ((mainControl)main.GetComponent(typeof(mainControl))).hatsOwned[typeIDReady] = 1;
                            ((mainControl)main.GetComponent(typeof(mainControl))).jellyfishSpent += hatCosts[typeIDReady];
                            jellyfishTotal -= hatCosts[typeIDReady];
                            GameObject.Find("fx_chaChing").audio.Play();
                            int hatsCount = 0;
                            // Counts owned hats across all entries except the last. Awards unlock
                            // when the count reaches exactly 1, 5 and 9.
                            for (int l = 0; l < ((mainControl)main.GetComponent(typeof(mainControl))).hatsOwned.Length - 1; l++)
                            {
                                if (((mainControl)main.GetComponent(typeof(mainControl))).hatsOwned[l] == 1)
                                {
                                    hatsCount++;
                                }
                            }
                            if (hatsCount == 1)
                            {
                                ((mainControl)main.GetComponent(typeof(mainControl))).unlockAward(6);
                            }
                            if (hatsCount == 5)
                            {
                                ((mainControl)main.GetComponent(typeof(mainControl))).unlockAward(7);
                            }
                            if (hatsCount == 9)
                            {
                                ((mainControl)main.GetComponent(typeof(mainControl))).unlockAward(8);
                            }
                            ((mainControl)main.GetComponent(typeof(mainControl))).infoReady = typeIDReady + 100;
                            ((hatHandler)axoMenu.GetComponent(typeof(hatHandler))).changeHat(typeIDReady);
                            ((axoMenuControl)axoMenu.GetComponent(typeof(axoMenuControl))).activate(2);
                            ((mainControl)main.GetComponent(typeof(mainControl))).hatCurrent = typeIDReady;
                            ((mainControl)main.GetComponent(typeof(mainControl))).saveData();
                            // Queues message 100 + hat ID and equips the hat; from 8, the message
                            // appears after (15 − 8) / 25 = 0.28 s.
                            waitCounter = 8f;
                        }
                        if (mType == 10)
                        {
                            ((finalBossControl)GameObject.Find("god").GetComponent(typeof(finalBossControl))).setMenu(2);
                            startRace(false);
                        }
                        // Adds the item's gain. Jellyfish also raise the local balance, and race
                        // mode sets every course's races entry to 1. Message 170 + ID is then
                        // queued.
                        if (mType == 13)
                        {
                            ((axoMenuControl)axoMenu.GetComponent(typeof(axoMenuControl))).activate(2);
                            ((mainControl)main.GetComponent(typeof(mainControl))).inAppArray[typeIDReady] += inAppGain[typeIDReady];
                            if (typeIDReady == 0)
                            {
                                jellyfishTotal += inAppGain[0];
                            }
                            if (typeIDReady == 5)
                            {
                                ((mainControl)main.GetComponent(typeof(mainControl))).races = new int[4] { 1, 1, 1, 1 };
                            }
                            ((mainControl)main.GetComponent(typeof(mainControl))).saveData();
                            ((mainControl)main.GetComponent(typeof(mainControl))).infoReady = typeIDReady + 170;
                            GameObject.Find("fx_chaChing").audio.Play();
                            waitCounter = 8f;
                        }
                    }
                    // Subtype 1 is the no button: it returns to the screen before the prompt, or
                    // starts the race without the challenge.
                    if (subTypeReady == 1)
                    {
                        if (mType == 1)
                        {
                            setupLevelSelect(mSubType);
                        }
                        if (mType == 7)
                        {
                            setupLevelChosen();
                        }
                        if (mType == 4)
                        {
                            setupOptions();
                        }
                        if (mType == 5)
                        {
                            setupHatShop(mSubType);
                        }
                        if (mType == 13)
                        {
                            setupOnlineShop(mSubType);
                        }
                        if (mType == 10)
                        {
                            startRace(true);
                        }
                    }
                    // Subtype 2 is the back button. From options (3) it closes the option
                    // selectors first; from the main menu it loads scene 2.
                    if (subTypeReady == 2)
                    {
                        if (mType == 3)
                        {
                            menuSelectCycle(1);
                        }
                        if (mType != 2)
                        {
                            // Screens with no special route (options, wipe data, awards, frenzy
                            // prompt, game mode, shop select, item detail) go back to the main
                            // menu.
                            if (mType != 10 && mType != 12 && mType != 5 && mType != 1 && mType != 9 && mType != 14)
                            {
                                setupMainMenu();
                            }
                            else
                            {
                                // Leaving a level page or race select goes to game-mode selection
                                // once course 0 is unlocked; otherwise it goes to the main menu.
                                if (mType == 1 || mType == 9)
                                {
                                    if (((mainControl)main.GetComponent(typeof(mainControl))).races[0] > 0)
                                    {
                                        setupGameMode();
                                    }
                                    else
                                    {
                                        setupMainMenu();
                                    }
                                }
                                // On desktop the hat shop is reached from the main menu; on other
                                // platforms it is reached from shop selection.
                                if (mType == 5)
                                {
                                    if (isMobile == 0)
                                    {
                                        setupMainMenu();
                                    }
                                    else
                                    {
                                        setupShopSelect();
                                    }
                                }
                                if (mType == 12)
                                {
                                    setupShopSelect();
                                }
                                if (mType == 14)
                                {
                                    setupLevelChosen();
                                }
                                if (mType == 10)
                                {
                                    ((finalBossControl)GameObject.Find("god").GetComponent(typeof(finalBossControl))).setMenu(1);
                                    setupRace();
                                }
                            }
                        }
                        else
                        {
                            ((mainControl)main.GetComponent(typeof(mainControl))).gotoScene = 2;
                            ((mainControl)main.GetComponent(typeof(mainControl))).fade(false);
                        }
                    }
                    // Subtype 3 is a main-menu button. The ID is the position at which
                    // setupMainMenu created it: 0 start, 1 tutorial, 2 options, 3 awards, 4 shop,
                    // 5 quit.
                    if (subTypeReady == 3)
                    {
                        if (typeIDReady == 0)
                        {
                            // With no level unlocked yet, start plays the intro (scene 3, level 0)
                            // with a music fade; otherwise it goes to game mode or the stored
                            // level page.
                            if (((mainControl)main.GetComponent(typeof(mainControl))).levelsUnlocked > 0)
                            {
                                if (((mainControl)main.GetComponent(typeof(mainControl))).races[0] > 0)
                                {
                                    setupGameMode();
                                }
                                else
                                {
                                    setupLevelSelect(((mainControl)main.GetComponent(typeof(mainControl))).storedLevelPage);
                                    ((menuCubeControl)menuCube.GetComponent(typeof(menuCubeControl))).setSide(mSubType, false);
                                }
                            }
                            else
                            {
                                ((mainControl)main.GetComponent(typeof(mainControl))).introType = 0;
                                ((mainControl)main.GetComponent(typeof(mainControl))).gotoScene = 3;
                                ((mainControl)main.GetComponent(typeof(mainControl))).levelCurrent = 0;
                                ((musicControl)main.GetComponent(typeof(musicControl))).setFadeRate(10);
                                ((musicControl)main.GetComponent(typeof(musicControl))).fadeOutMusic();
                                ((mainControl)main.GetComponent(typeof(mainControl))).fade(false);
                            }
                        }
                        if (typeIDReady == 1)
                        {
                            ((mainControl)main.GetComponent(typeof(mainControl))).gotoScene = 0;
                            ((mainControl)main.GetComponent(typeof(mainControl))).levelCurrent = 0;
                            ((mainControl)main.GetComponent(typeof(mainControl))).fade(false);
                        }
                        if (typeIDReady == 2)
                        {
                            setupOptions();
                        }
                        if (typeIDReady == 3)
                        {
                            slideDir = -1;
                            setupAwards(1);
                        }
                        if (typeIDReady == 4)
                        {
                            if (isMobile == 0)
                            {
                                setupHatShop(1);
                            }
                            else
                            {
                                setupShopSelect();
                            }
                        }
                        // ID 5 quits from the main menu (scene 100). On other screens it returns
                        // to the current level page.
                        if (typeIDReady == 5)
                        {
                            if (mType == 2)
                            {
                                ((mainControl)main.GetComponent(typeof(mainControl))).gotoScene = 100;
                                ((musicControl)main.GetComponent(typeof(musicControl))).setFadeRate(25);
                                ((musicControl)main.GetComponent(typeof(musicControl))).fadeOutMusic();
                                ((mainControl)main.GetComponent(typeof(mainControl))).fade(false);
                            }
                            else
                            {
                                setupLevelSelect(mSubType);
                            }
                        }
                    }
                    if (subTypeReady == 4)
                    {
                        setupFrenzyCharge();
                    }
                    // Subtype 5 is a two-option choice: game mode picks levels (0) or races (1),
                    // and shop select picks online (0) or hats (1).
                    if (subTypeReady == 5)
                    {
                        if (mType == 8)
                        {
                            if (typeIDReady == 0)
                            {
                                setupLevelSelect(((mainControl)main.GetComponent(typeof(mainControl))).storedLevelPage);
                                ((menuCubeControl)menuCube.GetComponent(typeof(menuCubeControl))).setSide(mSubType, false);
                            }
                            else
                            {
                                setupRace();
                            }
                        }
                        if (mType == 11)
                        {
                            if (typeIDReady == 0)
                            {
                                setupOnlineShop(1);
                            }
                            else
                            {
                                setupHatShop(1);
                            }
                        }
                    }
                }
            }
        }
        // Scripted unlock sequences timed in ticks at 25 per second. finishGenerating does not
        // re-enable clicks while coinEvent is non-zero.
        if (coinEvent > 0)
        {
            coinCounter += Time.deltaTime * 25f;
            // After 1 s, clears the text and plays vanish effects at every coin; the coins are
            // then killed.
            if (coinEvent == 1 && coinCounter >= 25f)
            {
                textCycle(1);
                coinEvent = 2;
                coinCounter = 0f;
                coinCycle(2);
                coinCycle(1);
            }
            // After a further 0.76 s, sets progress to 2 (world 4 open), saves and announces it.
            if (coinEvent == 2 && coinCounter >= 19f)
            {
                coinEvent = 3;
                coinCounter = 0f;
                ((mainControl)main.GetComponent(typeof(mainControl))).progress = 2;
                ((mainControl)main.GetComponent(typeof(mainControl))).saveData();
                GameObject.Find("fx_unlock").audio.Play();
                createText("TWILIGHT FOREST UNLOCKED!!", 0f, 0.4f, 0, 2.5f, 10, "middle", 45, "special", 0);
                axoEvent(0);
            }
            // After 1.8 s, ends the sequence and rebuilds page 4, which now lists levels 31–35.
            if (coinEvent == 3 && coinCounter >= 45f)
            {
                coinEvent = 0;
                coinCounter = 0f;
                setupLevelSelect(4);
            }
            if (coinEvent == 10 && coinCounter >= 10f)
            {
                createText("YOU FOUND ALL", 0f, -3.5f, 0, 3f, 10, "middle", 50, "green", 0);
                GameObject.Find("fx_menuOpen").audio.Play();
                coinEvent++;
                coinCounter = 0f;
            }
            if (coinEvent == 11 && coinCounter >= 5f)
            {
                createText("35 COINS!", 0f, -4.5f, 0, 3f, 10, "middle", 48, "green", 0);
                ((mainControl)main.GetComponent(typeof(mainControl))).progress = 3;
                ((mainControl)main.GetComponent(typeof(mainControl))).saveData();
                coinEvent++;
                coinCounter = 0f;
            }
            // Two seconds later announces the final stage.
            if (coinEvent == 12 && coinCounter >= 50f)
            {
                createText("FINAL STAGE UNLOCKED!!", 0f, -4f, 0, 2.75f, 10, "middle", 45, "special", 0);
                GameObject.Find("fx_unlock").audio.Play();
                axoEvent(0);
                coinEvent++;
                coinCounter = 0f;
            }
            // After 1.8 s, plays the unlock effects and arms a one-tick transition (1 / 25 s) that
            // rebuilds page 4 with the final blob.
            if (coinEvent == 13 && coinCounter >= 45f)
            {
                coinEvent = 0;
                coinCounter = 0f;
                ((ParticleEmitter)GameObject.Find("unlockExplode").GetComponent(typeof(ParticleEmitter))).emit = true;
                GameObject.Find("fx_shatter").audio.Play();
                GameObject.Find("fx_greatWind").audio.Play();
                typeReady = "final stage unlocked";
                readyCounter = 1f;
            }
        }
    }

    /// <summary>
    /// The drop rate grows with the pending count, at (total × 0.65 + 3) per second. For example,
    /// 30 pending drop at 22.5 per second at first, and 2 pending at 4.3 per second.
    /// </summary>
    private void updateJellyFall()
    {
        jellyFallCounter += ((float)jellyFallTotal * 0.65f + 3f) * Time.deltaTime;
        if (jellyFallCounter >= 1f)
        {
            jellyFallCounter -= 1f;
            jellyFallTotal--;
            Vector3 position = new Vector3(0f, -5f, 7.75f);
            GameObject gameObject = (GameObject)Instantiate(jellyfishFallObj, position, new Quaternion(0f, 0f, 0f, 0f));
        }
    }

    /// <summary>
    /// The splat is forced to height −3 and kept in splat so the transition kills it.
    /// </summary>
    private void generateSplat(Vector3 splatPos)
    {
        splatPos.y = -3f;
        splat = (GameObject)Instantiate(splatObj, splatPos, new Quaternion(0f, 0f, 0f, 0f));
    }

    /// <summary>
    /// Passes com on as mainControl.initialScene, stores the course from typeIDReady, and fades to
    /// scene 20.
    /// </summary>
    private void startRace(bool com)
    {
        ((mainControl)main.GetComponent(typeof(mainControl))).initialScene = com;
        ((mainControl)main.GetComponent(typeof(mainControl))).raceCurrent = typeIDReady;
        ((mainControl)main.GetComponent(typeof(mainControl))).gotoScene = 20;
        ((mainControl)main.GetComponent(typeof(mainControl))).fade(false);
    }

    /// <summary>
    /// Destroys the shown box. If the message is finished the menu is built; otherwise the next
    /// page is shown after (15 − 10) / 25 = 0.2 s.
    /// </summary>
    public virtual void removeInfoBox()
    {
        UnityEngine.Object.Destroy(GameObject.FindWithTag("infoBox"));
        if (infoCurrent == 0)
        {
            initiateMenu();
        }
        else
        {
            waitCounter = 10f;
        }
    }

    /// <summary>
    /// Options are not built by the generator. Desktop shows selector types 10 and 11; other
    /// platforms show 10, 12 and 11. They step down 2.1 from z 2.3 to 0.2 and −1.9.
    /// </summary>
    private void setupOptions()
    {
        mType = 3;
        createText("OPTIONS", 0f, 5f, 0, 3.6f, 5, "middle", 0, "blue", 0);
        float spacing = 2.1f;
        Vector3 vector = new Vector3(0f, 12.5f, 2.3f);
        int optionCount = 2;
        if (isMobile > 0)
        {
            optionCount = 3;
        }
        for (int i = 0; i < optionCount; i++)
        {
            int optionType = 0;
            if (i == 0)
            {
                optionType = 10;
            }
            if (i == 1)
            {
                if (isMobile > 0)
                {
                    optionType = 12;
                }
                else
                {
                    optionType = 11;
                }
            }
            if (i == 2)
            {
                optionType = 11;
            }
            GameObject gameObject = (GameObject)Instantiate(menuSelectObj, vector, transform.rotation);
            ((menuSelectControl)gameObject.GetComponent(typeof(menuSelectControl))).setType(optionType, 0);
            vector.z -= spacing;
        }
        Vector3 position = new Vector3(0f, 1f, -4.5f);
        GameObject gameObject2 = (GameObject)Instantiate(confirmObj, position, transform.rotation);
        ((menuBlobControl)gameObject2.GetComponent(typeof(menuBlobControl))).setType(7, 2);
        finishGenerating();
    }

    /// <summary>
    /// Public entry point. It clears text and blobs itself, because it is reached without the
    /// transition.
    /// </summary>
    public virtual void setupWipeDataMenu()
    {
        textCycle(1);
        menuBlobCycle(1);
        mType = 4;
        float textZ = 3.5f;
        float lineGap = 1f;
        float confirmZ = -0.5f;
        // The mobile layout starts higher and drops the confirm row to leave room for the note
        // about kept purchases.
        if (isMobile > 0)
        {
            textZ = 4.5f;
            confirmZ = -2f;
        }
        createText("DO YOU REALLY WANT TO", 0f, textZ, 0, 2.2f, 35, "middle", 0, "blue", 0);
        textZ -= lineGap;
        createText("ERASE YOUR PROGRESS?", 0f, textZ, 0, 2.2f, 35, "middle", 0, "blue", 0);
        if (isMobile > 0)
        {
            textZ -= lineGap * 1.7f;
            createText("YOU WON'T LOSE YOUR", 0f, textZ, 0, 1.95f, 35, "middle", 0, "yellow", 0);
            textZ -= lineGap * 0.9f;
            createText("IN-APP PURCHASES!", 0f, textZ, 0, 1.95f, 35, "middle", 0, "yellow", 0);
        }
        generateConfirm(confirmZ, 0);
        ((axoMenuControl)axoMenu.GetComponent(typeof(axoMenuControl))).axoEvent(3);
        finishGenerating();
    }

    /// <summary>
    /// Shows the charge count from inAppArray[4]. Yes spends a charge through the mType 7 branch of
    /// the transition.
    /// </summary>
    private void setupFrenzyCharge()
    {
        textCycle(1);
        menuBlobCycle(1);
        mType = 7;
        createText("USE A FRENZY CHARGE", 0f, 3.9f, 0, 2.2f, 35, "middle", 0, "blue", 0);
        createText("FOR THIS STAGE?", 0f, 2.9f, 0, 2.2f, 35, "middle", 0, "blue", 0);
        createText("CHARGES REMAINING:", 0f, 1.35f, 0, 2.2f, 35, "middle", 0, "green", 0);
        string str = "" + ((mainControl)main.GetComponent(typeof(mainControl))).inAppArray[4];
        createText(str, 0f, -0.1f, 0, 4f, 35, "middle", 0, "yellow", 0);
        generateConfirm(-3.55f, 0);
        finishGenerating();
    }

    /// <summary>
    /// Uses the generator with four blank labels. generateType 10 makes each tick spawn a course
    /// blob and its best-times panel.
    /// </summary>
    private void setupRace()
    {
        mType = 9;
        ((musicControl)main.GetComponent(typeof(musicControl))).playMusic(11);
        createText("SELECT RACE", 0f, 4.5f, 0, 2.5f, 20, "middle", 0, "yellow", 0);
        Vector3 position = new Vector3(0f, -3.5f, 4.375f);
        GameObject gameObject = (GameObject)Instantiate(acBarObj, position, new Quaternion(0f, 0f, 0f, 0f));
        ((acBarControl)gameObject.GetComponent(typeof(acBarControl))).setSize(2);
        // The blank " " text is non-empty, so createText keeps the holder and still runs its
        // generateType branch.
        txtStorage = new string[4]
        {
            " ",
            " ",
            " ",
            " "
        };
        mItemLimit = 4;
        mRowX = 4;
        mItemSpacing = new Vector2(2.5f, 3.85f);
        mItemY = -0.1f;
        Vector3 position2 = new Vector3(5f, 0f, 2.25f);
        GameObject gameObject2 = (GameObject)Instantiate(storeHandlerObj, position2, new Quaternion(0f, 0f, 0f, 0f));
        ((storeControl)gameObject2.GetComponent(typeof(storeControl))).setType(2, 5);
        storeItem[0] = gameObject2;
        Vector3 position3 = new Vector3(-5.95f * zoomGrow, 0f, -4.74f * zoomMult);
        GameObject gameObject3 = (GameObject)Instantiate(confirmObj, position3, transform.rotation);
        ((menuBlobControl)gameObject3.GetComponent(typeof(menuBlobControl))).setType(7, 2);
        stateCurrent = 1;
        generateType = 10;
        ((axoMenuControl)axoMenu.GetComponent(typeof(axoMenuControl))).activate(1);
        ((menuCubeControl)menuCube.GetComponent(typeof(menuCubeControl))).setSide(5, false);
    }

    /// <summary>
    /// Spawns the boss figure. The confirm branches call setMenu(2) on it before racing and
    /// setMenu(1) when returning to race select.
    /// </summary>
    private void setupChallenge()
    {
        mType = 10;
        GameObject gameObject = (GameObject)Instantiate(godObj, Vector3.zero, new Quaternion(0f, 0f, 0f, 0f));
        ((finalBossControl)gameObject.GetComponent(typeof(finalBossControl))).setMenu(0);
        createText("CHALLENGE THE GOLDEN WORM?", 0f, 4.5f, 0, 2.3f, 20, "middle", 0, "yellow", 0);
        Vector2 vector = new Vector2(-2.5f, 1.85f);
        createText("DO YOU DARE", vector.x, vector.y, 0, 1.85f, 50, "middle", 0, "yellow", 0);
        vector.y -= 0.8f;
        createText("TO FACE ME?!", vector.x, vector.y, 0, 1.85f, 50, "middle", 0, "yellow", 0);
        Vector3 position = new Vector3(0f, -3.5f, 4.375f);
        GameObject gameObject2 = (GameObject)Instantiate(acBarObj, position, new Quaternion(0f, 0f, 0f, 0f));
        ((acBarControl)gameObject2.GetComponent(typeof(acBarControl))).setSize(2);
        generateConfirm(-2f, 0);
        Vector3 position2 = new Vector3(0f, 0f, -4.74f * zoomMult);
        GameObject gameObject3 = (GameObject)Instantiate(confirmObj, position2, transform.rotation);
        ((menuBlobControl)gameObject3.GetComponent(typeof(menuBlobControl))).setType(7, 2);
        finishGenerating();
    }

    /// <summary>
    /// Two buttons under generateType 9; createText advances mItem, so NORMAL gets ID 0 (blob 12)
    /// and RACE gets ID 1 (blob 13).
    /// </summary>
    private void setupGameMode()
    {
        mType = 8;
        createText("SELECT GAME MODE", 0f, 4.5f, 0, 2.5f, 20, "middle", 0, "yellow", 0);
        Vector3 position = new Vector3(0f, -3.5f, 4.375f);
        GameObject gameObject = (GameObject)Instantiate(acBarObj, position, new Quaternion(0f, 0f, 0f, 0f));
        ((acBarControl)gameObject.GetComponent(typeof(acBarControl))).setSize(2);
        generateType = 9;
        createText("NORMAL", -3f, -2.25f, 0, 3f, 5, "middle", 0, "blue", 6);
        createText("RACE", 3f, -2.25f, 0, 3f, 5, "middle", 0, "blue", 6);
        ((menuCubeControl)menuCube.GetComponent(typeof(menuCubeControl))).setSide(0, false);
        Vector3 position2 = new Vector3(0f, 0f, -4.74f * zoomMult);
        GameObject gameObject2 = (GameObject)Instantiate(confirmObj, position2, transform.rotation);
        ((menuBlobControl)gameObject2.GetComponent(typeof(menuBlobControl))).setType(7, 2);
        finishGenerating();
        ((axoMenuControl)axoMenu.GetComponent(typeof(axoMenuControl))).activate(0);
    }

    /// <summary>
    /// Same layout as game mode, but mType 11 makes the second button blob 14.
    /// </summary>
    private void setupShopSelect()
    {
        mType = 11;
        createText("SELECT SHOP", 0f, 4.5f, 0, 2.5f, 20, "middle", 0, "yellow", 0);
        Vector3 position = new Vector3(0f, -3.5f, 4.375f);
        GameObject gameObject = (GameObject)Instantiate(acBarObj, position, new Quaternion(0f, 0f, 0f, 0f));
        ((acBarControl)gameObject.GetComponent(typeof(acBarControl))).setSize(2);
        generateType = 9;
        createText("ONLINE", -3f, -2.25f, 0, 3f, 5, "middle", 0, "blue", 6);
        createText("HATS", 3f, -2.25f, 0, 3f, 5, "middle", 0, "blue", 6);
        ((menuCubeControl)menuCube.GetComponent(typeof(menuCubeControl))).setSide(0, false);
        Vector3 position2 = new Vector3(0f, 0f, -4.74f * zoomMult);
        GameObject gameObject2 = (GameObject)Instantiate(confirmObj, position2, transform.rotation);
        ((menuBlobControl)gameObject2.GetComponent(typeof(menuBlobControl))).setType(7, 2);
        finishGenerating();
        ((axoMenuControl)axoMenu.GetComponent(typeof(axoMenuControl))).activate(0);
    }

    /// <summary>
    /// START GAME gets blob type 9, raised 3 × zoomGrow on z. The others are left-aligned, with
    /// their blobs 1.7 to the left. The IDs 0–5 follow creation order.
    /// </summary>
    private void setupMainMenu()
    {
        ((musicControl)main.GetComponent(typeof(musicControl))).playMusic(0);
        mType = 2;
        generateType = 3;
        // When mainControl.ggg is set, START GAME is centred, the column starts lower and QUIT is
        // left out.
        if (((mainControl)main.GetComponent(typeof(mainControl))).ggg)
        {
            createText("START GAME", 0f, 0.066f * zoomGrow, 0, 3.6f * zoomMult, 5, "middle", 0, "blue", 6);
        }
        else
        {
            createText("START GAME", 1.73f, 0.066f * zoomGrow, 0, 3.6f * zoomMult, 5, "middle", 0, "blue", 6);
        }
        Vector2 vector = default(Vector2);
        Vector2 vector2 = default(Vector2);
        if (((mainControl)main.GetComponent(typeof(mainControl))).ggg)
        {
            vector = new Vector2(-4.7f, 4.42f - 4f * zoomMult);
            vector2 = new Vector2(1.55f, -1.75f);
        }
        else
        {
            vector = new Vector2(-5.27f, 6.1f - 4f * zoomMult);
            vector2 = new Vector2(1.55f, -1.75f);
        }
        createText("TUTORIAL", vector.x, vector.y, 0, 2.2f, 5, "left", 0, "blue", 0);
        // Each entry steps 1.55 right and 1.75 down, so the list runs diagonally.
        vector += vector2;
        createText("OPTIONS", vector.x, vector.y, 0, 2.2f, 5, "left", 0, "blue", 0);
        vector += vector2;
        createText("AWARDS", vector.x, vector.y, 0, 2.2f, 5, "left", 0, "blue", 0);
        vector += vector2;
        createText("SHOP", vector.x, vector.y, 0, 2.2f, 5, "left", 0, "blue", 0);
        if (!((mainControl)main.GetComponent(typeof(mainControl))).ggg)
        {
            vector += vector2;
            createText("QUIT", vector.x, vector.y, 0, 2.2f, 5, "left", 0, "blue", 0);
        }
        ((menuCubeControl)menuCube.GetComponent(typeof(menuCubeControl))).setSide(0, false);
        Vector3 position = new Vector3(-5.95f * zoomGrow, 0f, -4.74f * zoomMult);
        GameObject gameObject = (GameObject)Instantiate(confirmObj, position, transform.rotation);
        ((menuBlobControl)gameObject.GetComponent(typeof(menuBlobControl))).setType(7, 2);
        finishGenerating();
        ((axoMenuControl)axoMenu.GetComponent(typeof(axoMenuControl))).activate(3);
    }

    /// <summary>
    /// Medal grows as the best time meets looser to stricter targets. With targets 600/450/300 and
    /// a best of 400, it passes 600 and 450 but not 300, giving medal 2.
    /// </summary>
    private void showBestTime()
    {
        Vector3 position = new Vector3(-2.15f, -3f, 4f * zoomMult);
        int bestTime = ((mainControl)main.GetComponent(typeof(mainControl))).times[typeIDReady];
        timers[0] = (GameObject)Instantiate(timerObj, position, new Quaternion(0f, 0f, 0f, 0f));
        ((timerControl)timers[0].GetComponent(typeof(timerControl))).startUp(1);
        ((timerControl)timers[0].GetComponent(typeof(timerControl))).setupMenu(0, bestTime);
        int medal = 0;
        if (bestTime <= ((mainControl)main.GetComponent(typeof(mainControl))).timeTarget2[typeIDReady])
        {
            medal = 1;
            if (bestTime <= ((mainControl)main.GetComponent(typeof(mainControl))).timeTarget1[typeIDReady])
            {
                medal = 2;
                if (bestTime <= ((mainControl)main.GetComponent(typeof(mainControl))).timeTarget0[typeIDReady])
                {
                    medal = 3;
                    ((timerControl)timers[0].GetComponent(typeof(timerControl))).createSplat();
                }
            }
        }
        ((timerControl)timers[0].GetComponent(typeof(timerControl))).generateMedal(1, medal);
    }

    /// <summary>
    /// Pads to two digits, so 7 gives "07" and 12 gives "12".
    /// </summary>
    private string getLevelStr()
    {
        string text = string.Empty;
        if (typeIDReady < 10)
        {
            text += "0";
        }
        return text + typeIDReady;
    }

    /// <summary>
    /// Level detail for typeIDReady, entered after a level blob is clicked.
    /// </summary>
    private void setupLevelChosen()
    {
        mType = 1;
        GameObject.Find("fx_menuOpen").audio.Play();
        bool flag = false;
        int bestTime = ((mainControl)main.GetComponent(typeof(mainControl))).times[typeIDReady];
        // A recorded best time shows the timer and an empty-text time-target button (generateType
        // 11); createText destroys the empty holder but keeps the button.
        if (bestTime > 0)
        {
            flag = true;
            showBestTime();
            generateType = 11;
            createText(string.Empty, 5.55f, 3.9f * zoomMult, 0, 5f, 50, "middle", 0, "blue", 0);
            generateType = 0;
        }
        // Levels 10, 20, 30 and 35 get a plain yes/no row; other levels can show the frenzy button
        // when charges are owned.
        if ((typeIDReady != 10) && (typeIDReady != 20) && (typeIDReady != 30) && (typeIDReady != 35))
        {
            generateConfirm(-4.1f, 1);
        }
        else
        {
            generateConfirm(-4.1f, 0);
        }
        // generateType 2 places the level number and a blob crowned from score and time. The
        // number moves left when the timer is shown.
        generateType = 2;
        string str = getLevelStr();
        float xx = 0f;
        if (flag)
        {
            xx = -5.475f;
        }
        createText(str, xx, 3.9f * zoomMult, 0, 5f, 50, "middle", 0, "blue", 0);
        generateType = 0;
        int score = ((mainControl)main.GetComponent(typeof(mainControl))).scores[typeIDReady];
        string colour = "yellow";
        if (score == 100)
        {
            colour = "special";
        }
        string str2 = string.Empty;
        str2 += score;
        str2 += "%";
        createText("SCORE:", 1.2f, -1f * zoomMult, 0, 2.5f, 30, "right", 0, "blue", 0);
        createText(str2, 5.2f, -1f * zoomMult, 0, 3.2f, 30, "right", 0, colour, 0);
        float spacing = 1.1f;
        Vector3 position = new Vector3(-spacing, 0f, 0.6f * zoomMult);
        int[] jellyScore = ((mainControl)main.GetComponent(typeof(mainControl))).getJellyScore(typeIDReady);
        // Six jellyfish icons from x −1.1 in steps of 1.1, lit where the level's slot is non-zero.
        for (int i = 0; i < 6; i++)
        {
            bool flag2 = true;
            if (jellyScore[i] == 0)
            {
                flag2 = false;
            }
            GameObject gameObject = (GameObject)Instantiate(jellyfishObj, position, transform.rotation);
            ((jellyfishHUD)gameObject.GetComponent(typeof(jellyfishHUD))).setType(flag2, i, 1);
            position.x += spacing;
        }
        Vector3 position2 = new Vector3(-4.5f, -1f, -0.19f * zoomMult);
        // A collected coin is shown; otherwise a "?" and an outline, flagged so the transition
        // removes it.
        if (((mainControl)main.GetComponent(typeof(mainControl))).coins[typeIDReady] == 1)
        {
            GameObject gameObject2 = (GameObject)Instantiate(coinObj, position2, transform.rotation);
            ((coinControl)gameObject2.GetComponent(typeof(coinControl))).setType(1, 0);
        }
        else
        {
            createText("?", position2.x, position2.z, 0, 3.85f, 30, "middle", 0, "yellow", 0);
            coinOutline = (GameObject)Instantiate(coinOutlineObj, position2, transform.rotation);
            hasCoinOutline = true;
        }
        finishGenerating();
        ((axoMenuControl)axoMenu.GetComponent(typeof(axoMenuControl))).activate(1);
    }

    /// <summary>
    /// Shows the best time plus the three targets for typeIDReady, each offset by (0.9, 0, −1.15 ×
    /// zoomMult) from the one before.
    /// </summary>
    private void setupTimeTarget()
    {
        mType = 14;
        showBestTime();
        Vector3 position = new Vector3(-2.5f, -3f, 0.85f * zoomMult);
        Vector3 vector = new Vector3(0.9f, 0f, -1.15f * zoomMult);
        timers[1] = (GameObject)Instantiate(timerObj, position, new Quaternion(0f, 0f, 0f, 0f));
        ((timerControl)timers[1].GetComponent(typeof(timerControl))).startUp(1);
        ((timerControl)timers[1].GetComponent(typeof(timerControl))).setupMenu(1, ((mainControl)main.GetComponent(typeof(mainControl))).timeTarget0[typeIDReady]);
        position += vector;
        timers[2] = (GameObject)Instantiate(timerObj, position, new Quaternion(0f, 0f, 0f, 0f));
        ((timerControl)timers[2].GetComponent(typeof(timerControl))).startUp(1);
        ((timerControl)timers[2].GetComponent(typeof(timerControl))).setupMenu(2, ((mainControl)main.GetComponent(typeof(mainControl))).timeTarget1[typeIDReady]);
        position += vector;
        timers[3] = (GameObject)Instantiate(timerObj, position, new Quaternion(0f, 0f, 0f, 0f));
        ((timerControl)timers[3].GetComponent(typeof(timerControl))).startUp(1);
        ((timerControl)timers[3].GetComponent(typeof(timerControl))).setupMenu(3, ((mainControl)main.GetComponent(typeof(mainControl))).timeTarget2[typeIDReady]);
        generateType = 2;
        string str = getLevelStr();
        float xx = -5.475f;
        createText(str, xx, 3.9f * zoomMult, 0, 5f, 50, "middle", 0, "blue", 0);
        generateType = 0;
        Vector3 position2 = new Vector3(0f, 1f, -4.1f);
        GameObject gameObject = (GameObject)Instantiate(confirmObj, position2, transform.rotation);
        ((menuBlobControl)gameObject.GetComponent(typeof(menuBlobControl))).setType(7, 2);
        finishGenerating();
    }

    /// <summary>
    /// Pads the balance to three digits, so 7 gives "007", 58 gives "058" and 123 stays "123". com
    /// 0 places it high for the shop grid and 1 low for hat detail.
    /// </summary>
    private void setupJellyTotal(int com)
    {
        string str = string.Empty;
        if (jellyfishTotal < 100)
        {
            str += "0";
            if (jellyfishTotal < 10)
            {
                str += "0";
            }
        }
        str += jellyfishTotal;
        Vector3 position = default(Vector3);
        if (com == 0)
        {
            position = new Vector3(-1.71f, 0f, 3.485f);
        }
        else
        {
            position = new Vector3(-1.71f, 0f, -1.45f);
        }
        createText("X", position.x + 1f, position.z - 0.175f, 0, 2f, 5, "middle", 0, "green", 0);
        createText(str, position.x + 3.74f, position.z, 0, 3f, 5, "right", 0, "yellow", 0);
        GameObject gameObject = (GameObject)Instantiate(jellyfishObj, position, transform.rotation);
        ((jellyfishHUD)gameObject.GetComponent(typeof(jellyfishHUD))).setType(true, 0, 1);
    }

    /// <summary>
    /// Item detail for typeIDReady 0–5. The three arrays are indexed by that ID.
    /// </summary>
    private void setupItemChosen()
    {
        mType = 13;
        generateType = 0;
        GameObject.Find("fx_menuOpen").audio.Play();
        generateConfirm(-4.1f, 0);
        int itemCount = 6;
        string[] array = new string[itemCount];
        array = new string[6]
        {
            "EXTRA JELLYFISH",
            "EXTRA LIVES",
            "CHECK POINTS",
            "GOLDEN ARROWS",
            "FRENZIES",
            "RACE MODE"
        };
        string[] array2 = new string[itemCount];
        string[] array3 = new string[itemCount];
        array2 = new string[6]
        {
            "GRANTS YOU " + jellyfishGainStr + " ADDITIONAL JELLYFISH.",
            "INCREASES THE STARTING NUMBER",
            "MAKES CHECK POINTS APPEAR",
            "MAKES GOLDEN ARROWS APPEAR THAT",
            "GRANTS YOU " + frenzyGainStr + " FRENZY CHARGES",
            "UNLOCKS THE RACING MINI GAME."
        };
        array3 = new string[6]
        {
            string.Empty,
            "OF LIVES ON EACH STAGE TO 4.",
            "THROUGHOUT THE GAME.",
            "DIRECT YOU TO THE HIDDEN COIN.",
            "FOR USE ON ANY STAGE.",
            ""
        };
        string itemName = array[typeIDReady];
        createText(itemName, 0f, 4.9f, 0, 3f, 50, "middle", 0, "yellow", 0);
        string description = array2[typeIDReady];
        string text = array3[typeIDReady];
        float yy = -1.1f;
        // Items without a second line move the single line down from −1.1 to −1.45.
        if (text == string.Empty)
        {
            yy = -1.45f;
        }
        createText(description, 0f, yy, 0, 1.8f, 50, "middle", 0, "blue", 0);
        if (text != string.Empty)
        {
            createText(text, 0f, yy - 0.7f, 0, 1.8f, 50, "middle", 0, "blue", 0);
        }
        Vector3 position = new Vector3(0f, 0f, 1.45f);
        GameObject gameObject = (GameObject)Instantiate(storeHandlerObj, position, new Quaternion(0f, 0f, 0f, 0f));
        ((storeControl)gameObject.GetComponent(typeof(storeControl))).setType(1, typeIDReady);
        generateSplat(position);
        storeItem[0] = gameObject;
        finishGenerating();
        ((axoMenuControl)axoMenu.GetComponent(typeof(axoMenuControl))).activate(1);
    }

    /// <summary>
    /// Hat detail. A hidden blob gives the hat a parent transform, and the hat is placed 3 above
    /// it.
    /// </summary>
    private void setupHatChosen()
    {
        setupJellyTotal(1);
        generateType = 0;
        GameObject.Find("fx_menuOpen").audio.Play();
        generateConfirm(-4.1f, 0);
        string[] array = null;
        array = new string[9];
        array = new string[9]
        {
            "WOOLLY HAT",
            "BASEBALL CAP",
            "SANTA HAT",
            "PORCUPINE CAP",
            "TOP HAT",
            "BANDANNA",
            "PIRATE HAT",
            "VIKING HELMET",
            "WIZARD HAT"
        };
        string hatName = array[typeIDReady];
        createText(hatName, 0f, 5.15f, 0, 3f, 50, "middle", 0, "yellow", 0);
        string str = hatCosts[typeIDReady] + "";
        createText("BUY THIS FOR", 0f, 0.8f, 0, 2.2f, 50, "middle", 0, "blue", 0);
        createText(str + " JELLYFISH?", 0f, -0.01f, 0, 2.2f, 50, "middle", 0, "blue", 0);
        Vector3 position = new Vector3(0f, -3f, 1.9f);
        GameObject gameObject = (GameObject)Instantiate(menuBlobObj, position, transform.rotation);
        ((menuBlobControl)gameObject.GetComponent(typeof(menuBlobControl))).setType(1, 2);
        gameObject.renderer.enabled = false;
        Vector3 vector = position;
        vector.y += 3f;
        generateHat(1, typeIDReady, vector, gameObject.transform);
        generateSplat(vector);
        finishGenerating();
        ((axoMenuControl)axoMenu.GetComponent(typeof(axoMenuControl))).activate(1);
    }

    /// <summary>
    /// Normally two buttons at x −2.5 and 2.5 typed (5, 0) and (6, 1). With the frenzy icon and
    /// charges owned, three buttons at −4, 0 and 4 typed (4, −1), (5, 0) and (6, 1).
    /// </summary>
    private void generateConfirm(float zz, int fIcon)
    {
        float spacing = 5f;
        int buttonCount = 2;
        float startX = spacing * -0.5f;
        if (fIcon == 1 && frenzyTotal > 0)
        {
            buttonCount = 3;
            spacing = 4f;
            startX = -spacing;
        }
        Vector3 position = new Vector3(startX, 1f, zz);
        for (int i = 0; i < buttonCount; i++)
        {
            int buttonType = i;
            GameObject gameObject = (GameObject)Instantiate(confirmObj, position, transform.rotation);
            if (buttonCount == 3)
            {
                if (i == 0)
                {
                    buttonType = -1;
                }
                else
                {
                    buttonType = i - 1;
                }
            }
            ((menuBlobControl)gameObject.GetComponent(typeof(menuBlobControl))).setType(buttonType + 5, buttonType);
            position.x += spacing;
        }
    }

    /// <summary>
    /// Ends a build: the generator stops, mItem and generateType reset, and clicks resume unless a
    /// coin sequence is running.
    /// </summary>
    private void finishGenerating()
    {
        mItem = 0;
        generateType = 0;
        stateCurrent = 0;
        if (coinEvent == 0)
        {
            ((clickControl)GetComponent(typeof(clickControl))).alive = true;
        }
    }

    public virtual void axoEvent(int com)
    {
        ((axoMenuControl)axoMenu.GetComponent(typeof(axoMenuControl))).axoEvent(com);
    }

    /// <summary>
    /// Builds world page com (1–4) and saves it as mainControl.storedLevelPage so later returns
    /// reopen it.
    /// </summary>
    private void setupLevelSelect(int com)
    {
        // Titles are placed with generateType 0 so they spawn no blobs.
        generateType = 0;
        frenzyTotal = ((mainControl)main.GetComponent(typeof(mainControl))).inAppArray[4];
        if (((musicControl)main.GetComponent(typeof(musicControl))).musCurrent >= 8)
        {
            ((musicControl)main.GetComponent(typeof(musicControl))).playMusic(0);
        }
        txtStorage = new string[10];
        mItemLimit = 10;
        float titleZ = 4.5f;
        float size = 2.5f;
        if (com == 1)
        {
            createText("MELLOW", 0f, titleZ + 0.5f, 0, size, 20, "middle", 0, "yellow", 0);
            createText("GARDEN", 0f, titleZ - 0.5f, 0, size, 20, "middle", 0, "yellow", 0);
            txtStorage = new string[10]
            {
                "01",
                "02",
                "03",
                "04",
                "05",
                "06",
                "07",
                "08",
                "09",
                "10"
            };
        }
        if (com == 2)
        {
            createText("GELATOPIA", 0f, titleZ, 0, size, 20, "middle", 0, "yellow", 0);
            txtStorage = new string[10]
            {
                "11",
                "12",
                "13",
                "14",
                "15",
                "16",
                "17",
                "18",
                "19",
                "20"
            };
        }
        if (com == 3)
        {
            createText("FIERY", 0f, titleZ + 0.5f, 0, size, 20, "middle", 0, "yellow", 0);
            createText("FORT", 0f, titleZ - 0.5f, 0, size, 20, "middle", 0, "yellow", 0);
            txtStorage = new string[10]
            {
                "21",
                "22",
                "23",
                "24",
                "25",
                "26",
                "27",
                "28",
                "29",
                "30"
            };
        }
        // World 4 before progress 2 shows the coin collection instead of levels. From progress 2
        // it lists levels 31–35 plus a final blob: "?" (type 5) before progress 3 and "FINAL"
        // (type 4) after.
        if (com == 4)
        {
            if (((mainControl)main.GetComponent(typeof(mainControl))).progress < 2)
            {
                setupCoins();
            }
            else
            {
                createText("TWILIGHT", 0f, titleZ + 0.5f, 0, size, 20, "middle", 0, "yellow", 0);
                createText("FOREST", 0f, titleZ - 0.5f, 0, size, 20, "middle", 0, "yellow", 0);
                if (((mainControl)main.GetComponent(typeof(mainControl))).progress < 3)
                {
                    generateType = 5;
                    createText("?", 0f, -0.85f, 0, 5f, 50, "middle", 0, "blue", 0);
                }
                else
                {
                    generateType = 4;
                    createText("FINAL", 0f, -0.85f, 0, 2f, 50, "middle", 0, "blue", 0);
                }
                txtStorage = new string[10]
                {
                    "31",
                    "32",
                    "33",
                    "34",
                    "35",
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    string.Empty
                };
                mItemLimit = 5;
            }
        }
        mSubType = com;
        ((mainControl)main.GetComponent(typeof(mainControl))).storedLevelPage = com;
        ((mainControl)main.GetComponent(typeof(mainControl))).saveData();
        int levelsUnlocked = ((mainControl)main.GetComponent(typeof(mainControl))).levelsUnlocked;
        // Left arrow (i 0) and right arrow (i 1). Page 1 has no left arrow, and its right arrow
        // appears only once levelsUnlocked ≥ 11. Page 2 needs ≥ 21. Page 3 hides the right arrow
        // while progress is 0 and fewer than 31 are unlocked. Page 4 has no right arrow, and no
        // arrows at all during a coin sequence.
        for (int i = 0; i < 2; i++)
        {
            bool flag = true;
            if (com == 1)
            {
                if (i == 0)
                {
                    flag = false;
                }
                if (i == 1 && levelsUnlocked < 11)
                {
                    flag = false;
                }
            }
            if (com == 2 && i == 1 && levelsUnlocked < 21)
            {
                flag = false;
            }
            if (com == 3 && ((mainControl)main.GetComponent(typeof(mainControl))).progress == 0 && ((mainControl)main.GetComponent(typeof(mainControl))).levelsUnlocked < 31 && i == 1)
            {
                flag = false;
            }
            if (com == 4)
            {
                if (coinEvent > 0)
                {
                    flag = false;
                }
                if (i == 1)
                {
                    flag = false;
                }
            }
            if (flag)
            {
                float zz = titleZ;
                Vector3 position = new Vector3(0f, 1f, zz);
                if (i == 0)
                {
                    position.x -= 3.75f * aspectMult;
                }
                else
                {
                    position.x += 3.75f * aspectMult;
                }
                GameObject gameObject = (GameObject)Instantiate(arrowObj, position, transform.rotation);
                ((menuBlobControl)gameObject.GetComponent(typeof(menuBlobControl))).setType(i + 10, 0);
            }
        }
        // The back button is left out during a coin sequence.
        if (coinEvent == 0)
        {
            Vector3 position2 = new Vector3(0f, 1f, -4.1f);
            GameObject gameObject2 = (GameObject)Instantiate(confirmObj, position2, transform.rotation);
            ((menuBlobControl)gameObject2.GetComponent(typeof(menuBlobControl))).setType(7, 2);
        }
        mItem = 0;
        mRowX = 5;
        mItemSpacing = new Vector2(2.2f, 2.2f);
        mItemY = -1.45f;
        mType = 1;
        // Starts the generator with generateType 1, except on world 4 before progress 2, which
        // shows no level grid.
        if (com < 4 || (com == 4 && ((mainControl)main.GetComponent(typeof(mainControl))).progress >= 2))
        {
            stateCurrent = 1;
            generateType = 1;
        }
        else
        {
            finishGenerating();
        }
        ((axoMenuControl)axoMenu.GetComponent(typeof(axoMenuControl))).activate(0);
    }

    /// <summary>
    /// Shows coins for levels 1–30, darkened where not yet collected, then plays character event 3.
    /// </summary>
    private void setupCoins()
    {
        Vector3 position = cam.transform.position;
        position.z += 1.65f;
        position.y = 3f;
        createText("?", position.x, position.z, 0, 4f, 20, "middle", 0, "yellow", 0);
        for (int i = 1; i < 31; i++)
        {
            GameObject gameObject = (GameObject)Instantiate(coinObj, position, transform.rotation);
            ((coinControl)gameObject.GetComponent(typeof(coinControl))).setType(2, i);
            if (((mainControl)main.GetComponent(typeof(mainControl))).coins[i] == 0)
            {
                gameObject.renderer.material.mainTexture = coinDarkTex;
            }
        }
        ((axoMenuControl)axoMenu.GetComponent(typeof(axoMenuControl))).axoEvent(3);
    }

    /// <summary>
    /// Online shop page com (1 or 2); page 1 holds items 0–2 and page 2 items 3–5. The outer arrows
    /// are hidden.
    /// </summary>
    private void setupOnlineShop(int com)
    {
        txtStorage = new string[3];
        txtStorage2 = new string[3];
        mItemLimit = 3;
        float titleZ = 4.5f;
        float size = 2.2f;
        if (com == 1)
        {
            createText("ONLINE SHOP", 0f, titleZ + 1f - 0.5f, 0, size, 20, "middle", 0, "yellow", 0);
            createText("PAGE 1", 0f, titleZ + 0.05f - 0.5f, 0, 1.9f, 20, "middle", 0, "green", 0);
            txtStorage = new string[3]
            {
                "EXTRA",
                "EXTRA",
                "CHECK"
            };
            txtStorage2 = new string[3]
            {
                "JELLYFISH",
                "LIVES",
                "POINTS"
            };
        }
        if (com == 2)
        {
            createText("ONLINE SHOP", 0f, titleZ + 1f - 0.5f, 0, size, 20, "middle", 0, "yellow", 0);
            createText("PAGE 2", 0f, titleZ + 0.05f - 0.5f, 0, 1.9f, 20, "middle", 0, "green", 0);
            txtStorage = new string[3]
            {
                "GOLDEN",
                "FRENZIES",
                "RACE"
            };
            txtStorage2 = new string[3]
            {
                "ARROWS",
                string.Empty,
                "MODE"
            };
        }
        Vector3 position = new Vector3(0f, -5f, 0.17f);
        GameObject gameObject = (GameObject)Instantiate(acBarObj, position, new Quaternion(0f, 0f, 0f, 0f));
        ((acBarControl)gameObject.GetComponent(typeof(acBarControl))).setSize(1);
        mSubType = com;
        for (int i = 0; i < 2; i++)
        {
            bool flag = true;
            if (com == 1 && i == 0)
            {
                flag = false;
            }
            if (com == 2 && i == 1)
            {
                flag = false;
            }
            if (flag)
            {
                float zz = titleZ;
                Vector3 position2 = new Vector3(0f, 1f, zz);
                if (i == 0)
                {
                    position2.x -= 3.75f * aspectMult;
                }
                else
                {
                    position2.x += 3.75f * aspectMult;
                }
                GameObject gameObject2 = (GameObject)Instantiate(arrowObj, position2, transform.rotation);
                ((menuBlobControl)gameObject2.GetComponent(typeof(menuBlobControl))).setType(i + 10, 0);
            }
        }
        Vector3 position3 = new Vector3(0f, 1f, -4.1f);
        GameObject gameObject3 = (GameObject)Instantiate(confirmObj, position3, transform.rotation);
        ((menuBlobControl)gameObject3.GetComponent(typeof(menuBlobControl))).setType(7, 2);
        mRowX = 3;
        mItemSpacing = new Vector2(2.89f * aspectMult, 3.85f);
        mItemY = 1.135f;
        mType = 12;
        stateCurrent = 1;
        generateType = 15;
        ((axoMenuControl)axoMenu.GetComponent(typeof(axoMenuControl))).activate(0);
    }

    /// <summary>
    /// Hat shop page com (1–3) with three hats each, and the jellyfish balance shown at the top.
    /// </summary>
    private void setupHatShop(int com)
    {
        setupJellyTotal(0);
        txtStorage = new string[3];
        txtStorage2 = new string[3];
        mItemLimit = 3;
        float titleZ = 4.5f;
        float size = 2.2f;
        if (com == 1)
        {
            createText("HAT SHOP", 0f, titleZ + 1f, 0, size, 20, "middle", 0, "yellow", 0);
            createText("PAGE 1", 0f, titleZ + 0.05f, 0, 1.9f, 20, "middle", 0, "green", 0);
            txtStorage = new string[3]
            {
                "WOOLLY",
                "BASEBALL",
                "SANTA"
            };
            txtStorage2 = new string[3]
            {
                "HAT",
                "CAP",
                "HAT"
            };
        }
        if (com == 2)
        {
            createText("HAT SHOP", 0f, titleZ + 1f, 0, size, 20, "middle", 0, "yellow", 0);
            createText("PAGE 2", 0f, titleZ + 0.05f, 0, 1.9f, 20, "middle", 0, "green", 0);
            txtStorage = new string[3]
            {
                "PORCUPINE",
                "TOP",
                "BANDANNA"
            };
            txtStorage2 = new string[3]
            {
                "CAP",
                "HAT",
                string.Empty
            };
        }
        if (com == 3)
        {
            createText("HAT SHOP", 0f, titleZ + 1f, 0, size, 20, "middle", 0, "yellow", 0);
            createText("PAGE 3", 0f, titleZ + 0.05f, 0, 1.9f, 20, "middle", 0, "green", 0);
            txtStorage = new string[3]
            {
                "PIRATE",
                "VIKING",
                "WIZARD"
            };
            txtStorage2 = new string[3]
            {
                "HAT",
                "HELMET",
                "HAT"
            };
        }
        Vector3 position = new Vector3(0f, -5f, 0.67f);
        GameObject gameObject = (GameObject)Instantiate(acBarObj, position, new Quaternion(0f, 0f, 0f, 0f));
        ((acBarControl)gameObject.GetComponent(typeof(acBarControl))).setSize(1);
        Vector3 position2 = new Vector3(0f, -5f, -1.63f);
        GameObject gameObject2 = (GameObject)Instantiate(acBarObj, position2, new Quaternion(0f, 0f, 0f, 0f));
        ((acBarControl)gameObject2.GetComponent(typeof(acBarControl))).setSize(0);
        mSubType = com;
        for (int i = 0; i < 2; i++)
        {
            bool flag = true;
            if (com == 1 && i == 0)
            {
                flag = false;
            }
            if (com == 3 && i == 1)
            {
                flag = false;
            }
            if (flag)
            {
                float zz = titleZ;
                Vector3 position3 = new Vector3(0f, 1f, zz);
                if (i == 0)
                {
                    position3.x -= 3.75f * aspectMult;
                }
                else
                {
                    position3.x += 3.75f * aspectMult;
                }
                GameObject gameObject3 = (GameObject)Instantiate(arrowObj, position3, transform.rotation);
                ((menuBlobControl)gameObject3.GetComponent(typeof(menuBlobControl))).setType(i + 10, 0);
            }
        }
        Vector3 position4 = new Vector3(0f, 1f, -4.1f);
        GameObject gameObject4 = (GameObject)Instantiate(confirmObj, position4, transform.rotation);
        ((menuBlobControl)gameObject4.GetComponent(typeof(menuBlobControl))).setType(7, 2);
        mRowX = 3;
        mItemSpacing = new Vector2(2.89f * aspectMult, 3.85f);
        mItemY = 0.635f;
        mType = 5;
        stateCurrent = 1;
        generateType = 6;
        ((axoMenuControl)axoMenu.GetComponent(typeof(axoMenuControl))).activate(1);
    }

    /// <summary>
    /// Awards wrap around, so both arrows always show: page 0 becomes 8 and 9 becomes 1.
    /// </summary>
    private void setupAwards(int com)
    {
        if (com == 0)
        {
            com = 8;
        }
        if (com == 9)
        {
            com = 1;
        }
        mItemLimit = 3;
        float titleZ = 4.5f;
        float size = 2.2f;
        string str = "PAGE " + com;
        createText("AWARDS", 0f, (titleZ + 0.5f + 0.5f) * zoomMult, 0, size, 20, "middle", 0, "yellow", 0);
        createText(str, 0f, (titleZ - 0.45f + 0.5f) * zoomMult, 0, 1.9f, 20, "middle", 0, "green", 0);
        float unlocked = ((mainControl)main.GetComponent(typeof(mainControl))).awardsUnlocked;
        float total = ((mainControl)main.GetComponent(typeof(mainControl))).awards.Length;
        // Float division avoids integer truncation. For example, 7 of 30 unlocked is 23.33 %,
        // shown as 23.
        int percent = (int)Mathf.Round(unlocked / total * 100f);
        string str2 = percent + "";
        string colour = "yellow";
        if (unlocked == total)
        {
            colour = "special";
        }
        createText("TOTAL AWARDS:", -7.88f, -3.55f, 0, 1.8f, 20, "left", 0, "blue", 0);
        createText(str2 + "%", -7.88f, -4.66f, 0, 3.25f, 20, "left", 0, colour, 0);
        mSubType = com;
        for (int i = 0; i < 2; i++)
        {
            float zz = titleZ;
            Vector3 position = new Vector3(0f, 1f, zz);
            if (i == 0)
            {
                position.x -= 3.75f * aspectMult;
            }
            else
            {
                position.x += 3.75f * aspectMult;
            }
            GameObject gameObject = (GameObject)Instantiate(arrowObj, position, transform.rotation);
            ((menuBlobControl)gameObject.GetComponent(typeof(menuBlobControl))).setType(i + 10, 0);
        }
        Vector3 position2 = new Vector3(0f, 1f, -4.1f);
        GameObject gameObject2 = (GameObject)Instantiate(confirmObj, position2, transform.rotation);
        ((menuBlobControl)gameObject2.GetComponent(typeof(menuBlobControl))).setType(7, 2);
        mType = 6;
        stateCurrent = 1;
        ((axoMenuControl)axoMenu.GetComponent(typeof(axoMenuControl))).activate(1);
    }

    /// <summary>
    /// com 1 kills every object tagged "text". The twinkle only stops when at least one text object
    /// exists.
    /// </summary>
    public virtual void textCycle(int com)
    {
        GameObject[] array = null;
        array = GameObject.FindGameObjectsWithTag("text");
        GameObject[] array2 = array;
        for (int i = 0; i < array2.Length; i++)
        {
            GameObject textObj = array2[i];
            if (com == 1)
            {
                ((textHolderControl)textObj.GetComponent(typeof(textHolderControl))).kill();
                ((ParticleEmitter)twinkle.GetComponent(typeof(ParticleEmitter))).emit = false;
            }
        }
    }

    public virtual void awardBarCycle(int com)
    {
        GameObject[] array = null;
        array = GameObject.FindGameObjectsWithTag("acBar");
        GameObject[] array2 = array;
        for (int i = 0; i < array2.Length; i++)
        {
            GameObject barObj = array2[i];
            if (com == 1)
            {
                ((acBarControl)barObj.GetComponent(typeof(acBarControl))).kill();
            }
        }
    }

    /// <summary>
    /// com 2 plays a vanish effect at each coin's position without removing it; com 1 kills the
    /// coins.
    /// </summary>
    public virtual void coinCycle(int com)
    {
        GameObject[] array = null;
        array = GameObject.FindGameObjectsWithTag("coin");
        GameObject[] array2 = array;
        for (int i = 0; i < array2.Length; i++)
        {
            GameObject gameObject = array2[i];
            if (com == 1)
            {
                ((coinControl)gameObject.GetComponent(typeof(coinControl))).kill();
            }
            if (com == 2)
            {
                GameObject gameObject2 = (GameObject)UnityEngine.Object.Instantiate(coinVanishObj, gameObject.transform.position, transform.rotation);
            }
        }
    }

    /// <summary>
    /// com 0 destroys only HUD jellyfish in state 3; com 1 kills them all.
    /// </summary>
    public virtual void jellyfishCycle(int com)
    {
        GameObject[] array = null;
        array = GameObject.FindGameObjectsWithTag("jellyfishHUD");
        GameObject[] array2 = array;
        for (int i = 0; i < array2.Length; i++)
        {
            GameObject gameObject = array2[i];
            if (com == 0 && ((jellyfishHUD)gameObject.GetComponent(typeof(jellyfishHUD))).stateCurrent == 3)
            {
                UnityEngine.Object.Destroy(gameObject);
            }
            if (com == 1)
            {
                ((jellyfishHUD)gameObject.GetComponent(typeof(jellyfishHUD))).kill();
            }
        }
    }

    public virtual void menuBlobCycle(int com)
    {
        GameObject[] array = null;
        array = GameObject.FindGameObjectsWithTag("menuBlob");
        GameObject[] array2 = array;
        for (int i = 0; i < array2.Length; i++)
        {
            GameObject blobObj = array2[i];
            if (com == 1)
            {
                ((menuBlobControl)blobObj.GetComponent(typeof(menuBlobControl))).kill();
            }
        }
    }

    /// <summary>
    /// Places text through textHolderControl and, depending on generateType, spawns the button or
    /// display that belongs to it, at height −3 beneath the text.
    /// </summary>
    public virtual void createText(string txt, float xx, float zz, int snapToCam, float size, int speed, string align, int lLimit, string colour, int extra)
    {
        GameObject gameObject = (GameObject)Instantiate(textHolderObj, cam.transform.position, transform.rotation);
        if (snapToCam > 0)
        {
            Transform holderTransform = gameObject.transform;
            holderTransform.parent = cam.transform;
        }
        // On the level grid, the level index = mItem + (mSubType − 1) × 10. Item 3 on page 2 is
        // index 13 (shown "14"), and it is locked with a yellow "?" unless levelsUnlocked is over
        // 13.
        int levelIndex = 0;
        int locked = 0;
        if (generateType == 1)
        {
            levelIndex = mItem + (mSubType - 1) * 10;
            locked = 0;
            if (levelIndex < ((mainControl)main.GetComponent(typeof(mainControl))).levelsUnlocked)
            {
                locked = 0;
            }
            else
            {
                locked = 1;
                txt = "?";
                colour = "yellow";
            }
        }
        ((textHolderControl)gameObject.GetComponent(typeof(textHolderControl))).setText(txt, xx, zz, snapToCam, size, speed, align, lLimit, colour, extra);
        // Empty text drops the holder. Destroy takes effect after the frame, so its position can
        // still be read below.
        if (txt == string.Empty)
        {
            UnityEngine.Object.Destroy(gameObject);
        }
        Vector3 position = gameObject.transform.position;
        if (generateType >= 1)
        {
            Vector3 position2 = position;
            position2.y = -3f;
            if (generateType == 1)
            {
                GameObject gameObject2 = (GameObject)Instantiate(menuBlobObj, position2, transform.rotation);
                ((menuBlobControl)gameObject2.GetComponent(typeof(menuBlobControl))).setType(1, locked);
                ((menuBlobControl)gameObject2.GetComponent(typeof(menuBlobControl))).ID = levelIndex + 1;
                // The marker goes on the highest unlocked level. A coin icon is added under levels
                // whose coin is collected.
                if (levelIndex == ((mainControl)main.GetComponent(typeof(mainControl))).levelsUnlocked - 1)
                {
                    Vector3 position3 = position2;
                    targ = (GameObject)Instantiate(targetObj, position3, new Quaternion(0f, 0f, 0f, 0f));
                    ((targetControl)targ.GetComponent(typeof(targetControl))).setType(2f, 0);
                }
                if (((mainControl)main.GetComponent(typeof(mainControl))).coins[levelIndex + 1] == 1)
                {
                    Vector3 position4 = gameObject2.transform.position;
                    position4.y = -6f;
                    GameObject gameObject3 = (GameObject)Instantiate(coinObj, position4, transform.rotation);
                    ((coinControl)gameObject3.GetComponent(typeof(coinControl))).setType(3, 0);
                }
                // One crown for a 100 score and one for a best time within the strictest target;
                // one crown uses crownTex0 and two use crownTex1.
                int crowns = 0;
                if (((mainControl)main.GetComponent(typeof(mainControl))).scores[levelIndex + 1] == 100)
                {
                    crowns++;
                }
                int bestTime = ((mainControl)main.GetComponent(typeof(mainControl))).times[levelIndex + 1];
                if (bestTime > 0 && bestTime <= ((mainControl)main.GetComponent(typeof(mainControl))).timeTarget0[levelIndex + 1])
                {
                    crowns++;
                }
                if (crowns >= 0)
                {
                    if (crowns == 1)
                    {
                        ((menuBlobControl)gameObject2.GetComponent(typeof(menuBlobControl))).showCrown(crownTex0);
                    }
                    if (crowns == 2)
                    {
                        ((menuBlobControl)gameObject2.GetComponent(typeof(menuBlobControl))).showCrown(crownTex1);
                    }
                }
            }
            if (generateType == 2 || generateType == 4 || generateType == 5 || generateType == 6 || generateType == 15)
            {
                // Shop blobs sit 1.2 further back on z.
                if (generateType == 6 || generateType == 15)
                {
                    position2.z += 1.2f;
                }
                GameObject gameObject4 = (GameObject)Instantiate(menuBlobObj, position2, transform.rotation);
                if (generateType == 2)
                {
                    ((menuBlobControl)gameObject4.GetComponent(typeof(menuBlobControl))).setType(1, 2);
                    int crowns = 0;
                    if (((mainControl)main.GetComponent(typeof(mainControl))).scores[typeIDReady] == 100)
                    {
                        crowns++;
                    }
                    int bestTime = ((mainControl)main.GetComponent(typeof(mainControl))).times[typeIDReady];
                    if (bestTime > 0 && bestTime <= ((mainControl)main.GetComponent(typeof(mainControl))).timeTarget0[typeIDReady])
                    {
                        crowns++;
                    }
                    if (crowns >= 0)
                    {
                        if (crowns == 1)
                        {
                            ((menuBlobControl)gameObject4.GetComponent(typeof(menuBlobControl))).showCrown(crownTex0);
                        }
                        if (crowns == 2)
                        {
                            ((menuBlobControl)gameObject4.GetComponent(typeof(menuBlobControl))).showCrown(crownTex1);
                        }
                    }
                }
                if (generateType == 4 || generateType == 5)
                {
                    // The "FINAL" blob is targeted until progress 4; from progress 4 both final
                    // blobs show the full crown.
                    if (generateType == 4)
                    {
                        ((menuBlobControl)gameObject4.GetComponent(typeof(menuBlobControl))).setType(1, 3);
                        if (((mainControl)main.GetComponent(typeof(mainControl))).progress < 4)
                        {
                            Vector3 position5 = position2;
                            targ = (GameObject)Instantiate(targetObj, position5, new Quaternion(0f, 0f, 0f, 0f));
                            ((targetControl)targ.GetComponent(typeof(targetControl))).setType(2.85f, 0);
                        }
                    }
                    else
                    {
                        ((menuBlobControl)gameObject4.GetComponent(typeof(menuBlobControl))).setType(1, 4);
                    }
                    if (((mainControl)main.GetComponent(typeof(mainControl))).progress >= 4)
                    {
                        ((menuBlobControl)gameObject4.GetComponent(typeof(menuBlobControl))).showCrown(crownTex1);
                    }
                }
                if (generateType == 6)
                {
                    int hatID = mItem + (mSubType - 1) * 3;
                    // A hat blob uses type 5 when it is affordable and not owned, and 4 otherwise.
                    // It carries the hat ID and cost, and shows its hat 10 above.
                    int eType = 4;
                    int owned = ((mainControl)main.GetComponent(typeof(mainControl))).hatsOwned[hatID];
                    if (jellyfishTotal >= hatCosts[hatID])
                    {
                        eType = 5;
                    }
                    if (owned == 1)
                    {
                        eType = 4;
                    }
                    ((menuBlobControl)gameObject4.GetComponent(typeof(menuBlobControl))).setType(1, eType);
                    ((menuBlobControl)gameObject4.GetComponent(typeof(menuBlobControl))).ID = hatID;
                    ((menuBlobControl)gameObject4.GetComponent(typeof(menuBlobControl))).cost = hatCosts[hatID];
                    Vector3 pos = position2;
                    pos.y += 10f;
                    generateHat(0, hatID, pos, gameObject4.transform);
                }
                if (generateType == 15)
                {
                    int itemID = mItem + (mSubType - 1) * 3;
                    Vector3 position6 = position2;
                    position6.y += 5f;
                    position6.z += 0.8f;
                    // An item blob uses type 5 while on sale and 4 when sold out. Its display is
                    // stored by grid position so the transition kills it.
                    int eType = 5;
                    if (((mainControl)main.GetComponent(typeof(mainControl))).inAppArray[itemID] >= inAppLimit[itemID])
                    {
                        eType = 4;
                    }
                    ((menuBlobControl)gameObject4.GetComponent(typeof(menuBlobControl))).setType(1, eType);
                    ((menuBlobControl)gameObject4.GetComponent(typeof(menuBlobControl))).ID = itemID;
                    GameObject gameObject5 = (GameObject)Instantiate(storeHandlerObj, position6, new Quaternion(0f, 0f, 0f, 0f));
                    ((storeControl)gameObject5.GetComponent(typeof(storeControl))).setType(0, itemID);
                    storeItem[mItem] = gameObject5;
                }
            }
            if (generateType == 7)
            {
                Vector3 position7 = position2;
                position7.x -= 0.9f;
                GameObject gameObject6 = (GameObject)Instantiate(jellyfishObj, position7, transform.rotation);
                ((jellyfishHUD)gameObject6.GetComponent(typeof(jellyfishHUD))).setType(true, 0, 1);
            }
            // Menu-screen buttons take their ID from mItem and advance it here, since these
            // screens do not run the generator.
            if (generateType == 3 || generateType == 9 || generateType == 11)
            {
                int blobType = 8;
                if (generateType == 3)
                {
                    if (mItem == 0)
                    {
                        position2.z += 3f * zoomGrow;
                        blobType = 9;
                    }
                    else
                    {
                        position2.x -= 1.7f;
                    }
                }
                if (generateType == 9)
                {
                    blobType = 12;
                    position2.z += 3f;
                    if (mItem == 1)
                    {
                        if (mType == 11)
                        {
                            blobType = 14;
                        }
                        else
                        {
                            blobType = 13;
                        }
                    }
                }
                if (generateType == 11)
                {
                    blobType = 30;
                }
                GameObject gameObject7 = (GameObject)Instantiate(confirmObj, position2, transform.rotation);
                ((menuBlobControl)gameObject7.GetComponent(typeof(menuBlobControl))).setType(blobType, 3);
                ((menuBlobControl)gameObject7.GetComponent(typeof(menuBlobControl))).ID = mItem;
                mItem++;
            }
            // A course blob with a best-times panel 3 to the right. A races value of 2 shows
            // crownTex0, and 3 or more shows crownTex1.
            if (generateType == 10)
            {
                position2.z += 1.625f;
                GameObject gameObject8 = (GameObject)Instantiate(menuRaceObj, position2, transform.rotation);
                ((menuBlobControl)gameObject8.GetComponent(typeof(menuBlobControl))).setType(20, mItem);
                ((menuBlobControl)gameObject8.GetComponent(typeof(menuBlobControl))).ID = mItem;
                Vector3 position8 = position2;
                position8.x += 3f;
                position8.z += 0.5f;
                GameObject gameObject9 = (GameObject)Instantiate(raceTimerObj, position8, new Quaternion(0f, 0f, 0f, 0f));
                ((raceTimerControl)gameObject9.GetComponent(typeof(raceTimerControl))).startUp(1);
                int[] array = null;
                if (mItem == 0)
                {
                    array = ((mainControl)main.GetComponent(typeof(mainControl))).raceScore0;
                }
                if (mItem == 1)
                {
                    array = ((mainControl)main.GetComponent(typeof(mainControl))).raceScore1;
                }
                if (mItem == 2)
                {
                    array = ((mainControl)main.GetComponent(typeof(mainControl))).raceScore2;
                }
                if (mItem == 3)
                {
                    array = ((mainControl)main.GetComponent(typeof(mainControl))).raceScore3;
                }
                if (((mainControl)main.GetComponent(typeof(mainControl))).races[mItem] == 2)
                {
                    ((menuBlobControl)gameObject8.GetComponent(typeof(menuBlobControl))).showCrown(crownTex0);
                }
                if (((mainControl)main.GetComponent(typeof(mainControl))).races[mItem] >= 3)
                {
                    ((menuBlobControl)gameObject8.GetComponent(typeof(menuBlobControl))).showCrown(crownTex1);
                }
                ((raceTimerControl)gameObject9.GetComponent(typeof(raceTimerControl))).recieveData(array);
                timerHolder[mItem] = gameObject9;
            }
        }
    }

    /// <summary>
    /// Places a hat at a per-hat angle and pulls it back on z by its offset: ×4.25 in the shop (com
    /// 0) and ×5.6 in detail (com 1). The wizard hat moves 0.255 or 0.336.
    /// </summary>
    private void generateHat(int com, int hatID, Vector3 hatPos, Transform attachObj)
    {
        float[] array = null;
        array = new float[9]
        {
            0.01f,
            -0.01f,
            0.05f,
            0f,
            0.06f,
            0.025f,
            0.1f,
            -0.03f,
            0.06f
        };
        // Hats 6 and 7 keep this default rotation.
        Quaternion rotation = new Quaternion(0.2f, -0.7f, -0.7f, 0.2f);
        if (hatID == 0)
        {
            rotation = new Quaternion(0.3f, -0.8f, -0.4f, 0.3f);
        }
        if (hatID == 1)
        {
            rotation = new Quaternion(0.2f, -0.8f, -0.5f, 0.3f);
        }
        if (hatID == 2)
        {
            rotation = new Quaternion(0.3f, -0.7f, -0.5f, 0.4f);
        }
        if (hatID == 3)
        {
            rotation = new Quaternion(0.2f, -0.9f, -0.4f, 0.2f);
        }
        if (hatID == 4)
        {
            rotation = new Quaternion(-0.2f, -0.8f, -0.4f, -0.4f);
        }
        if (hatID == 5)
        {
            rotation = new Quaternion(0.2f, -0.8f, -0.5f, 0.2f);
        }
        if (hatID == 8)
        {
            rotation = new Quaternion(0.2f, -0.7f, -0.6f, 0.3f);
        }
        GameObject gameObject = (GameObject)Instantiate(hatHolder[hatID], hatPos, rotation);
        ((hatControl)gameObject.GetComponent(typeof(hatControl))).setType(hatID, com + 1);
        if (com == 0)
        {
            Vector3 position = gameObject.transform.position;
            position.z = gameObject.transform.position.z - array[hatID] * 4.25f;
            gameObject.transform.position = position;
        }
        else
        {
            Vector3 position2 = gameObject.transform.position;
            position2.z = gameObject.transform.position.z - array[hatID] * 5.6f;
            gameObject.transform.position = position2;
        }
        // The tag lets hatCycle find and kill menu hats.
        gameObject.tag = "hatMenu";
    }

    public virtual void menuSelectCycle(int com)
    {
        GameObject[] array = null;
        array = GameObject.FindGameObjectsWithTag("menuSelect");
        GameObject[] array2 = array;
        for (int i = 0; i < array2.Length; i++)
        {
            GameObject selectObj = array2[i];
            if (com == 1)
            {
                ((menuSelectControl)selectObj.GetComponent(typeof(menuSelectControl))).activate(2);
            }
        }
    }

    public virtual void hatCycle(int com)
    {
        GameObject[] array = null;
        array = GameObject.FindGameObjectsWithTag("hatMenu");
        GameObject[] array2 = array;
        for (int i = 0; i < array2.Length; i++)
        {
            GameObject hatObj = array2[i];
            if (com == 0)
            {
                ((hatControl)hatObj.GetComponent(typeof(hatControl))).kill();
            }
        }
    }

    public virtual void removeTarget()
    {
        UnityEngine.Object.Destroy(targ);
    }

    /// <summary>
    /// Records the action; the transition in Update applies it 0.22 s later. Other actions keep the
    /// typeIDReady from the earlier click, such as the hat whose yes button is pressed.
    /// </summary>
    public virtual void activateButton(string t1, int t2, int ID)
    {
        typeReady = t1;
        subTypeReady = t2;
        if (t1 == "blob")
        {
            typeIDReady = ID;
        }
        if ((t1 == "confirm" && t2 == 3) || t1 == "race")
        {
            typeIDReady = ID;
        }
        if (t1 == "confirm" && t2 == 5)
        {
            typeIDReady = ID;
        }
        // On level pages the cube turns at once, before the page rebuilds.
        if (t1 == "arrow" && mType == 1)
        {
            if (subTypeReady == 0)
            {
                ((menuCubeControl)menuCube.GetComponent(typeof(menuCubeControl))).setSide(mSubType - 1, false);
            }
            if (subTypeReady == 1)
            {
                ((menuCubeControl)menuCube.GetComponent(typeof(menuCubeControl))).setSide(mSubType + 1, false);
            }
        }
        readyCounter = 5.5f;
        // Stops any unfinished grid so no items appear during the transition.
        stateCurrent = -1;
    }

    /// <summary>
    /// Moves to the next owned hat above hatCurrent, up to index 9, then wraps to −1 (no hat). For
    /// example, from hat 2 with hat 5 owned next, it picks 5; from 9 it goes to −1.
    /// </summary>
    public virtual void changeHat()
    {
        if (((axoMenuControl)axoMenu.GetComponent(typeof(axoMenuControl))).canChangeHat)
        {
            ((axoMenuControl)axoMenu.GetComponent(typeof(axoMenuControl))).axoEvent(4);
            int hatID = ((mainControl)main.GetComponent(typeof(mainControl))).hatCurrent;
            bool flag = false;
            while (!flag)
            {
                if (hatID < 9)
                {
                    hatID++;
                    if (((mainControl)main.GetComponent(typeof(mainControl))).hatsOwned[hatID] == 1)
                    {
                        flag = true;
                    }
                }
                else
                {
                    hatID = -1;
                    flag = true;
                }
            }
            // The spray and save happen only when the hat actually changes; the sound and
            // character reaction still play.
            if (hatID != ((mainControl)main.GetComponent(typeof(mainControl))).hatCurrent)
            {
                ((mainControl)main.GetComponent(typeof(mainControl))).hatCurrent = hatID;
                ((hatHandler)axoMenu.GetComponent(typeof(hatHandler))).changeHat(hatID);
                Vector3 position = axoMenu.transform.position + axoMenu.transform.up * 1.5f;
                GameObject gameObject = (GameObject)Instantiate(hatSprayObj, position, axoMenu.transform.rotation);
                ((mainControl)main.GetComponent(typeof(mainControl))).saveData();
            }
            ((soundControl)GameObject.Find("fx_salaPoke").GetComponent(typeof(soundControl))).playDist();
            ((axoMenuControl)axoMenu.GetComponent(typeof(axoMenuControl))).changeHat();
        }
    }

    private void gotoSelvaTor()
    {
        ((mainControl)main.GetComponent(typeof(mainControl))).gotoSelvaTor();
    }

    public virtual void destroyObj(GameObject obj)
    {
        UnityEngine.Object.Destroy(obj);
    }
}
