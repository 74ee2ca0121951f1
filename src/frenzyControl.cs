/*
 * Runs the player character's frenzy sequence as a timed state machine, drives its visual and
 * audio effects, and reacts to what it hits while the frenzy lasts. setType picks the starting
 * step and stage. Update then advances a shared counter through pose, speech and camera steps
 * before handing steering and the timer to levelControl, playerControl and LookAtMouse. While the
 * frenzy flag is on, faceEvents cycles the face textures and counts the time limit down; running
 * out calls kill, which restores the normal look. Triggers and collisions kill enemies, consume a
 * cake, or hit the rival or boss. finishEating starts the burp and bubble ending that follows a
 * cake.
 */
using UnityEngine;

public class frenzyControl : MonoBehaviour
{
    Transform frenzyWave;
    Transform evilBite;
    
    //character textures
    public Texture face0; //default
    public Texture face1;
    public Texture face2;
    public Texture face3;
    public Texture face4;
    public Texture gilTex;
    public Texture bodyTex;
    public Texture gilTexNorm;
    public Texture bodyTexNorm;
    public Texture blackTex;
    
    //deadenemy objects
    public GameObject deadBeeObj;
    public GameObject deadTweetObj;
    public GameObject deadSuckerObj;
    public GameObject deadSnapperObj;
    
    public GameObject warpBGObj;
    public GameObject brorbObj;
    public GameObject skyObj;
    public GameObject biteObj;
    public GameObject burpObj;
    GameObject axoFire;
    
    /// <summary>
    /// Remaining life of the wave effect. makeWave sets it to 35 and Update drains 25 per second,
    /// so a wave lasts about 1.4 s; 0 means no wave is running.
    /// </summary>
    float waveCounter;
    public bool timerActive = true; //can be enabled globally to count down time limit
    /// <summary>
    /// Shared step timer, advanced at 25 units per second. Each step resets it to 0 or to a
    /// negative value to lengthen the next wait; for example -10 against a threshold of 26 waits 36
    /// units, about 1.44 s.
    /// </summary>
    float lifeCounter;
    
    Transform meshHolder;
    Transform animHolder;
    
    GameObject darkSwirl;
    GameObject rival;
    
    GameObject lControl;
    GameObject cam;
    
    /// <summary>
    /// Sequence step. 0 means the player steers and the countdown runs; 1-4 are the intro pose and
    /// hand-over; 5-9 are the speech cutscene, which returns to 1; 10-12 are the ending after a
    /// cake; 13 is not checked by any branch.
    /// </summary>
    int stateCurrent = 1;
    
    /// <summary>
    /// True from activateFrenzy until finishEating. It gates the face cycle and the countdown.
    /// </summary>
    bool frenzy;
    
    int faceCurrent;
    float faceCounter;
    /// <summary>
    /// Sign of the face-counter sweep, flipped at the ends of the 0-40 range.
    /// </summary>
    int faceDir = 1;
    
    //lava and bonus stage go faster
    bool lavaOn;

    /// <summary>
    /// Whole seconds left, shown on screen. The countdown stops once it reaches -1, and
    /// displayTimeLimit treats -1 as time over.
    /// </summary>
    int tLimit = 99;
    /// <summary>
    /// Accumulates frame time until a full second can be taken off tLimit.
    /// </summary>
    float tLimitCounter;
    bool spawnsBG; //tells us if this frenzy generates a BG
    
    public Texture frenzyCapTex;
    public Texture normalCapTex;
    
    public int frenzyStage; //1 (start of level), 2 (mid level), 3 (bonus stage), 4 (rival encounter), 5 (after rival)
    Transform frenzyLoop;
    bool frenzyLoopOn;
    /// <summary>
    /// Remembers that the loop should resume after frenzySoundPause(false). Every path that ends
    /// the frenzy clears it, so unpausing afterwards cannot revive the sound.
    /// </summary>
    bool frenzyLoopWasOn;
    float frenzyLoopVol = 1;
    
    int bumblekill; //kill ten flyers and you unlock an award
    
    GameObject main; //global reference to game, for awards, etc
    
    public void  Awake ()
    {
        // References are looked up once here. The named children and tagged objects must already
        // exist when this component wakes, because later steps call into them without checking.
        meshHolder = transform.Find("axolotl/BONE MAIN");
        animHolder = transform.Find("axolotl");
        evilBite = transform.Find("evilBite");
        darkSwirl = GameObject.Find("darkSwirl");
        main = GameObject.FindWithTag("Main");

        cam = GameObject.FindWithTag("MainCamera");
        lControl = GameObject.FindWithTag ("GameController");
        
        // axoFire is assigned only when an object named axoFire exists. The lava effects in
        // lavaEvents use it.
        if (GameObject.Find("axoFire")){axoFire = GameObject.Find("axoFireSubmerge");}
        frenzyLoop = transform.Find("fx_frenzyLoop");
    }
    
    public void  setType ( int com ,  int lCurrent  )
    {	
        // com chooses the opening: 1 starts at the speech cutscene (state 5), 2 at the intro pose
        // (state 1), and any other value keeps the default of 1. A level number not listed below
        // leaves frenzyStage unchanged.
        if (com == 1){stateCurrent = 5;}
        if (com == 2){stateCurrent = 1;}
        
        if (lCurrent == 10){frenzyStage = 1;}
        if (lCurrent == 20){frenzyStage = 2;}
        if (lCurrent == 30){frenzyStage = 3;}
        
        if (lCurrent == 35){
            frenzyStage = 4;
            // rival is found only here, so every branch for frenzyStage 4 depends on setType
            // having been called with level 35.
            rival = GameObject.FindWithTag("rival"); //we only care about this on this particular level
        }
        
        if (lCurrent == 36){
            frenzyStage = 5;
            if (com == 1){ //we need to fix the camera target distance otherwise we get jittering
                // State 5 fires at 23 units, so starting from -85 delays the first speech by 108
                // units, about 4.3 s. The character is also shifted 8 units along x.
                lifeCounter = -85;
                Vector3 axoPosForRival = transform.position;
                axoPosForRival.x += 8;
                transform.position = axoPosForRival;

                GetComponent<playerControl>().changeFace(2); //rival mad face
            }
        }

        // frenzyStage is still 0 when no level number matched and the field was not set elsewhere.
        // That case always spawns the background, disables the countdown and raises the limit to
        // 999.
        if (frenzyStage == 0){ //special frenzy, used for final boss
            spawnsBG = true;
            timerActive = false;
            tLimit = 999;
        }

    }
    
    public void  Update ()
    {
        //sequential events that occur when axolotl first appears (after fly-through intro)
        if (stateCurrent!= 0){
            // The counter pauses while the info box is open. It also keeps running in states
            // 10-13, which the timed ending steps rely on.
            if (lControl.GetComponent<levelControl>().infoBoxOn == false){lifeCounter += Time.deltaTime * 25;}  //counts up till level finishes.
        
            // 23 units is about 0.92 s after the character appears.
            if ((stateCurrent == 1)&&((lifeCounter >= 23))){
                animHolder.animation.CrossFade("pose",0.15f);
                GetComponent<playerControl>().activateFrenzy(0); //let playerControl know there's a frenzy event - switch to right collider, etc
                stateCurrent = 2;
                lifeCounter = 0;
            }
            
            if ((stateCurrent == 2) && (lifeCounter >= 15)){
                // lifeCounter is not reset here and is already at least 15, so the state 3 check
                // below passes in this same frame.
                GetComponent<playerControl>().frenzy = 1;
                this.activateFrenzy();
                stateCurrent = 3;
            }
            
            if ((stateCurrent == 3) && (lifeCounter >= 8)){
                animHolder.animation.CrossFade("poseLoop",0.1f);
                stateCurrent = 4;
                lifeCounter = 0;
                lControl.GetComponent<levelControl>().finishEvent(4); //finishEvent == 4: frenzy major animation finish - e.g. open/close tut, allow them to move onto pt2
            }
            
            if ((stateCurrent == 4) && (lifeCounter >= 13)){
                animHolder.animation.CrossFade("swim",0.2f);
                
                // Hands over to the player: mouse steering is enabled, levelControl shows the go
                // prompt and starts its timer, and the starting limit is shown only when the
                // frenzy charge has not been used.
                GetComponent<LookAtMouse>().controlActive = true;
                lControl.GetComponent<levelControl>().createGo(spawnsBG);
                lControl.GetComponent<levelControl>().startTimer(true);
                
                if (!(main.GetComponent<mainControl>().frenzyChargeUsed)){ //if hasn't been used, turn timer on
                    this.displayTimeLimit();
                } 
                
                if (frenzyStage == 4){rival.GetComponent<rivalControl>().startChase();} //chase frenzy gets started
                GetComponent<playerControl>().deathState = 0;
                // In state 0 the timer no longer advances, so lifeCounter stays at 0 until
                // finishEating.
                stateCurrent = 0;
                lifeCounter = 0;
            }
            
            //after rival intro
            if ((stateCurrent == 5) && (lifeCounter >= 23)){
                lControl.GetComponent<levelControl>().playSpeech(0);
            	// Stages 0-3 keep this default line, stage 4 swaps in the cake line, and stage 5
            	// takes the two-line branch below.
            	string mode = "MMM! I CAN SMELL...";
                lifeCounter = 0;
                if (frenzyStage < 5){ //normal speech
                    if (frenzyStage<4){GetComponent<playerControl>().deathState = 10;}else{ //happy
                        GetComponent<playerControl>().deathState = 12; //happy
                        mode = "HEY! THAT'S MY CAKE!";
                        GetComponent<playerControl>().changeFace(6);
                        animHolder.animation["swim"].speed = 1.2f;
                        animHolder.animation.CrossFade("swim",0.3f);
                    }
                    lControl.GetComponent<levelControl>().createText(mode,transform.position.x,transform.position.z + 2.5f,0,2.7f,35,"middle",60,"pink",0);
                }else{ //EXTRA RUDE SPEECH
                    lControl.GetComponent<levelControl>().createText("HEY!",transform.position.x,transform.position.z + 3.2f,0,2.5f,35,"middle",86,"pink",0);
                    lControl.GetComponent<levelControl>().createText("YOU'RE RUDE!",transform.position.x,transform.position.z + 2.3f,0,2.5f,35,"middle",86,"pink",0);
                    GetComponent<playerControl>().deathState = 12; //happy
                    GetComponent<playerControl>().changeFace(6);
                    // Starting from -25 stretches the wait for state 6 to 70 units instead of 45.
                    lifeCounter = -25;
                }
                stateCurrent = 6;
                // Because this is set after the speech, an activateFrenzy reached after the
                // cutscene spawns the warp background. An opening at state 1 skips this and leaves
                // the flag false unless the stage is 0.
                spawnsBG = true; //so we know if we should spawn a new BG for the level - only the first time
            }
            
            //midpoint between speech bubbles
            if ((stateCurrent == 6) && (lifeCounter >= 45)){
                if (frenzyStage < 5){
                    // Waits before the response: stages 0-3 start at -7, so 33 units; stage 4
                    // starts at 10, so 16 units; stage 5 starts at 0, so 26 units.
                    if (frenzyStage<4){cam.GetComponent<camControl>().followTarget = 5;lifeCounter = -7;}else{
                        cam.GetComponent<camControl>().followTarget = 11; //look at cake
                        lifeCounter = 10;
                    }
                }else{
                    cam.GetComponent<camControl>().followTarget = 12; //look at rival
                    lifeCounter = 0;
                }
                stateCurrent = 7;
            }
            
            //response speech
            if ((stateCurrent == 7) && (lifeCounter >= 26)){
                if (frenzyStage < 5){
                    if (frenzyStage<4){
                        lControl.GetComponent<levelControl>().playSpeech(0);
                        lControl.GetComponent<levelControl>().createText("BUBBLE CAKE!!",0.5f,0.3f,1,3.5f,35,"middle",45,"pink",0);
                        lControl.GetComponent<levelControl>().generateTarget(0);
                        // State 8 needs 60 units, so this path waits 68 units, the rival path 60
                        // and the stage 5 path 80.
                        lifeCounter = -8;
                    }else{ //bonus stage with rival
                        Vector3 stage4Rival = rival.transform.position;
                        rival.GetComponent<rivalControl>().changeFace(2); //madface
                        lControl.GetComponent<levelControl>().playSpeech(2);
                        lControl.GetComponent<levelControl>().createText("NO, IT'S MINE.",stage4Rival.x,stage4Rival.z + 2.5f,0,2.7f,35,"middle",45,"yellow",0);
                        lifeCounter = 0;
                    }
                }else{
                    lControl.GetComponent<levelControl>().playSpeech(1);
                    lControl.GetComponent<levelControl>().createText("BEGONE!!",0.5f,0.685f,1,2.65f,35,"middle",60,"yellow",0);
                    GameObject.Find("god").audio.Play();
                    lifeCounter = -20;
                }
                stateCurrent = 8;
            }        
            //midpoint between speech #2
            if ((stateCurrent == 8) && (lifeCounter >= 60)){
                cam.GetComponent<camControl>().followTarget = 1; //look at cake
                main.GetComponent<musicControl>().fadeOutMusic(); //fade out the frenzy music
                stateCurrent = 9;
                // Waits before the ending speech: stages 0-3 wait 36 units, stage 4 only 7
                // (starting at 19), stage 5 43 (starting at -17).
                if (frenzyStage < 5){
                    if (frenzyStage<4){lifeCounter = -10;}else{ //make it shorter
                        lifeCounter = 19;
                        rival.GetComponent<rivalControl>().changeFace(0);
                        GetComponent<playerControl>().changeFace(2); //make sure he puts on a 'mad face'
                    }
                }else{lifeCounter = -17;}
            }
            
            //ending
            if ((stateCurrent == 9) && (lifeCounter >= 26)){
                lControl.GetComponent<levelControl>().playSpeech(0);
                
                if (frenzyStage < 5){
                    string endingSpeech = "I MUST HAVE IT!!";
                    if (frenzyStage == 4){endingSpeech = "I'LL GET YOU FOR THIS!!";}
                    lControl.GetComponent<levelControl>().createText(endingSpeech,transform.position.x,transform.position.z + 2.5f,0,3,35,"middle",60,"pink",0);
                    lifeCounter = -10;
                }else{
                    lControl.GetComponent<levelControl>().createText("YOU'VE MADE",transform.position.x,transform.position.z + 3.2f,0,2.5f,35,"middle",86,"pink",0);
                    lControl.GetComponent<levelControl>().createText("ME ANGRY!!",transform.position.x,transform.position.z + 2.3f,0,2.5f,35,"middle",86,"pink",0);
                    lifeCounter = -35;
                }
                // Going back to state 1 replays the pose and starts the frenzy after the speech.
                // Starting at -10 or -35 means the pose comes 33 or 58 units later instead of 23.
                stateCurrent = 1;
                main.GetComponent<musicControl>().fadeOutMusic(); //fade out the frenzy music
                GetComponent<playerControl>().deathState = 11; //mad
            }
        }
        
        //waiting till after a cake's eaten
        if (stateCurrent == 10){
            // lifeCounter is held at 0 in state 0, so when finishEating is reached from there the
            // burp comes 10 units, 0.4 s, later.
            if (lifeCounter >= 10){
                faceCurrent = 4;
                this.changeFace();
                
                Vector3 burpPos = transform.position;
                // The burp spawns 0.78 ahead of the character and 0.25 below it, in its local
                // axes.
                burpPos += transform.forward * 0.78f;
                burpPos -= transform.up * 0.25f;
                GameObject brb = (GameObject) Object.Instantiate(burpObj,burpPos,transform.rotation);
                
       
                GetComponent<playerControl>().activateFrenzy(2); //let playerControl know there's a frenzy event - switch to right collider, etc
                lControl.GetComponent<levelControl>().finishEvent(0); //finish event 0 passes control back to the playerControl
                
                cam.GetComponent<camControl>().shake(8);
                
                main.GetComponent<musicControl>().fadeOutMusic(); //fade out the frenzy music
                // Both flags are cleared so a later frenzySoundPause(false) cannot restart the
                // loop.
                frenzyLoopOn = false;
                frenzyLoopWasOn = false;

                stateCurrent = 11;
                lifeCounter = 0;
            }
        }
        
        //ending cutscene: BURPING
        if (stateCurrent == 11){
            // The amplitude grows 0.05 per unit, 1.25 per second, and reaches 2.5 after 50 units,
            // 2 s. The shake below still runs on the frame of the switch, using the value computed
            // before the reset.
            float ampCounter = lifeCounter * 0.05f;
            if (ampCounter >= 2.5f){
                // Stage 4 moves the zone on here, while activateFrenzy had set it to 2.
                if (frenzyStage == 4){lControl.GetComponent<levelControl>().zone = 4;} //advance to phase 2 of rival level!!
                
                lControl.GetComponent<levelControl>().screenFlash(3);
                
                this.makeWave (35);
                stateCurrent = 12;
                lifeCounter = 0;
            }
            
            cam.GetComponent<camControl>().shake(ampCounter);
        }
        
        //ending cutscene: bubble
        if (stateCurrent == 12){
            // 10 units after the wave, one bubble is spawned and the machine parks in state 13.
            if (lifeCounter >= 10){
                Quaternion quat = new Quaternion (0,0,0,0);
                GameObject wo = (GameObject) Object.Instantiate(brorbObj,transform.position,quat);
                stateCurrent = 13;
                lifeCounter = 0;
            }
        }
        
        //shuts off the wave after some time
        if (waveCounter > 0){
            waveCounter -= Time.deltaTime * 25;
            // Size follows the counter linearly: 35 gives 5.425 at the start and falls to 0 over
            // about 1.4 s.
            float waveSize = waveCounter * 0.155f;
        
            frenzyWave.GetComponent<ParticleEmitter>().minSize = waveSize;
            frenzyWave.GetComponent<ParticleEmitter>().maxSize = waveSize;
            // The counter is clamped to 0 so this block stops running once emission is turned off.
            if (waveCounter <= 0){
                waveCounter = 0;
                frenzyWave.GetComponent<ParticleEmitter>().emit = false;
            }
        }
        
        //moves the darkswirl into position
        darkSwirl.transform.position = transform.position + (darkSwirl.transform.forward * 1.25f);
        // The swirl sits 1.25 along its own forward axis from the character. Its rotation closes a
        // deltaTime-sized fraction of the gap each frame, so it trails behind turns.
        darkSwirl.transform.rotation = Quaternion.Slerp(darkSwirl.transform.rotation,transform.rotation,Time.deltaTime * 1);
        
        this.faceEvents();
        this.lavaEvents();
       this.frenzyLoopEvents();
    }
    
    void frenzyLoopEvents(){
        if (GetComponent<Rigidbody>()){ //changes the pitch
            // Uses the squared speed of the whole velocity. Speed 10 gives 100 * 0.0125 + 0.8 =
            // 2.05, and the cap of 4 is reached from speed 16 up.
            float zVelocity = GetComponent<Rigidbody>().velocity.sqrMagnitude;
            float newPitch = (zVelocity * 0.0125f) + 0.8f;
            if (newPitch > 4){newPitch = 4;}
        
            transform.Find("fx_frenzyLoop").GetComponent<AudioSource>().pitch = newPitch;
        }
        
        // Volume moves 0.1 per frame, so a full fade takes about 10 frames, however long those
        // frames are.
        if (!(frenzyLoopOn)){ //fading out
            if (frenzyLoopVol > 0){
                frenzyLoopVol -= 0.1f;
                if (frenzyLoopVol <= 0){frenzyLoopVol = 0;}
            }
        }
        
        if (frenzyLoopOn){ //fading in
            if (frenzyLoopVol < 1){
                frenzyLoopVol += 0.1f;
                if (frenzyLoopVol >= 1){frenzyLoopVol = 1;}
            }
        }
        
        // Full loop volume is 0.35 of the source's range.
        transform.Find("fx_frenzyLoop").GetComponent<AudioSource>().volume = frenzyLoopVol * 0.35f;
    }
    
    /// <summary>
    /// true silences the loop through the fade-out. false brings it back only if a frenzy started
    /// it and has not ended.
    /// </summary>
    public void  frenzySoundPause ( bool com  ){
        if (com){
            frenzyLoopOn = false;
        }else{
            if (frenzyLoopWasOn){frenzyLoopOn = true;}
        }
    }
    
    void lavaEvents(){
        //change character position
        if (GameObject.FindWithTag("GameController").GetComponent<lavaLoc>()){
            bool lavaNear = false;
            for (int i=0; i < GameObject.FindWithTag("GameController").GetComponent<lavaLoc>().lavaPos.Length; i++){ //cycle through locations of lava
                float dist = Vector3.Distance(transform.position,GameObject.FindWithTag("GameController").GetComponent<lavaLoc>().lavaPos[i]);
                // Any single lava point within 1.85 units counts as near.
                if (dist < 1.85f){lavaNear = true;}
            }
            
            // Only a change of state toggles the fire emission and spawns a splash, so entering
            // and leaving lava each give one splash.
            if (lavaNear){ //start lava
                if (!(lavaOn)){
                    axoFire.GetComponent<ParticleEmitter>().emit = true;
                    lavaOn = true;
                    this.createLavaSplash();
                }
            }else{
                if (lavaOn){
                    axoFire.GetComponent<ParticleEmitter>().emit = false;
                    lavaOn = false;
                    this.createLavaSplash();
                }
            }
            
        }
        
        //lavaeffect
        if (lavaOn){
            // The fire follows the character on x and z, with its height pinned at 4.5. The loop
            // sound is requested every frame while lava is on.
            axoFire.transform.position = transform.position;
            Vector3 firePos = axoFire.transform.position;
            firePos.y = 4.5f;
            axoFire.transform.position = firePos;
            axoFire.GetComponent<soundControl>().playLoop(); //play a loop noise
        }
    }
    
    void createLavaSplash(){
        Vector3 lavaPos = transform.position;
        // The offset is along world z, not the character's facing.
        lavaPos.z += 0.35f; //move it forward a little
        Quaternion quat = new Quaternion (0,0,0,0);
        GameObject wo = (GameObject) Object.Instantiate(GetComponent<playerControl>().lavaSplashObj,lavaPos,quat); //instantiate a water effect
        GameObject.Find("fx_lavaSplash").audio.Play();
    }
    
    void faceEvents(){
        if (frenzy){ //face stuff
            // At 275 units per second, a sweep from 0 to 40 takes about 0.145 s before the
            // direction flips.
            faceCounter += Time.deltaTime * faceDir * 275;
            
            if (faceDir == 1){
                if (faceCounter >= 40){faceDir = -1;}
            }else{
                if (faceCounter <= 0){faceDir = 1;}
            }
            
            // For example, a counter of 27.5 gives 2, and an overshoot of 41 gives 4, which is
            // clamped to 3. Face 4 is only set by the burp step.
            int tempFace = Mathf.FloorToInt(faceCounter * 0.1f); //divide by 10 to give us face current in range
            if (tempFace < 0){tempFace = 0;}
            if (tempFace > 3){tempFace = 3;}
            
            // The material texture is written only when the index changes, not every frame.
            if (tempFace != faceCurrent){
                faceCurrent = tempFace;
                this.changeFace();
            }
            
            // Time is counted only after hand-over (state 0), while steering is active and the
            // countdown is enabled.
            if (stateCurrent == 0){ //only countdown till after eaten
                if (GetComponent<LookAtMouse>().controlActive == true){ //only countdown when we're in control (so the frenzy moves on)
                if (timerActive){ //can be disabled globally
                    if (tLimit > -1){
                        tLimitCounter += Time.deltaTime;
                        if (tLimitCounter >= 1){
                            // A frame of 0.3 s on top of 0.9 gives 1.2; one second is used and 0.2
                            // carries over.
                            tLimitCounter -= 1; //just take a block off, so we preserve deltatime remainders
                            // From the default 99, tLimit reaches -1 after 100 counted seconds,
                            // which shows time over; the guard above then stops the countdown.
                            tLimit--;
                            this.displayTimeLimit();
                        }
                    }
                }
                }
            }
        }
    }
    
    void displayTimeLimit(){
        string cMode = "yellow";
        string finalText = "";
        // 10 shows as red "10", 9 as red "09", and 11 as yellow "11".
        if (tLimit <= 10){cMode = "red";}
        if (tLimit < 10){finalText += "0";} //prepend a zero
        
        // Only a negative limit ends the frenzy; 0 still shows "00".
        if (tLimit >= 0){
            finalText += tLimit.ToString();
            lControl.GetComponent<levelControl>().createText(finalText,0.5f,0.85f,1,4.7f,35,"middle",25,cMode,0);
        }else{
            lControl.GetComponent<levelControl>().createText("TIME OVER!",0.5f,0.85f,1,3.5f,35,"middle",45,"red",0);
            this.kill();
        }
    }
    
    /// <summary>
    /// Values outside 1-4 fall back to face0. Only material slot 0 of the main mesh is changed.
    /// </summary>
    void changeFace(){ //changes faceCurrent count number into corresponding expression
        Texture newTex = face0;
        if (faceCurrent == 1){newTex = face1;}
        if (faceCurrent == 2){newTex = face2;}
        if (faceCurrent == 3){newTex = face3;}
        if (faceCurrent == 4){newTex = face4;}
        
        meshHolder.renderer.materials[0].mainTexture = newTex;
    }
    
    /// <summary>
    /// Switches the character into frenzy mode: effects, frenzy textures, sound, world recolour,
    /// physics settings, optional background and music. It must run before makeWave, because
    /// frenzyWave is looked up here.
    /// </summary>
    void activateFrenzy(){
        GetComponent<playerControl>().activateFrenzy(1); //let playerControl know there's a frenzy event - switch to right collider, etc
        frenzyWave = transform.Find("frenzyWave");
        frenzyWave.renderer.material.SetColor ("_EmisColor", new Color(1,0,0,1));

        cam.GetComponent<camControl>().shake(7);
        lControl.GetComponent<levelControl>().screenFlash(1);
        lControl.GetComponent<levelControl>().skyCycle(0); //get the sky going
        
        this.changeFace();
        
        // kill puts back the same six textures (slots 1 and 2 plus four legs), so the two lists
        // have to change together.
        meshHolder.renderer.materials[1].mainTexture = bodyTex;
        meshHolder.renderer.materials[2].mainTexture = gilTex;
        transform.Find("axolotl/BONE MAIN/MESH_axoLegFL").renderer.material.mainTexture = bodyTex;
        transform.Find("axolotl/BONE MAIN/MESH_axoLegFR").renderer.material.mainTexture = bodyTex;
        transform.Find("axolotl/BONE MAIN/BONE middle/MESH_axoLegBL").renderer.material.mainTexture = bodyTex;
        transform.Find("axolotl/BONE MAIN/BONE middle/MESH_axoLegBR").renderer.material.mainTexture = bodyTex;
        
        frenzy = true;
        
        frenzyLoopOn = true;
        frenzyLoopWasOn = true;
        frenzyLoopVol = 1;
        transform.Find("fx_frenzyLoop").GetComponent<AudioSource>().Play();

        if (main.GetComponent<mainControl>().hatCurrent == 3){ //change texture for PORCUPINE BOZZ
            GameObject.Find("MESH_hatPorcupine").renderer.material.mainTexture = frenzyCapTex;
        }
        
        this.changeWorld();
        
        //because we're no longer using force, we crank the drag up
        rigidbody.mass = 0.15f;
        // Mass, drag and angular drag are set together here for the frenzy movement.
        rigidbody.drag = 0.45f;
        rigidbody.angularDrag = 0.45f;
        
        darkSwirl.GetComponent<ParticleEmitter>().emit = true; //activate the swirl
        //the trail
        GameObject.Find("frenzyTrail").renderer.enabled = true;
        
        //only spawns BG during level one - last two only
        if (spawnsBG){
            // The background spawns only when spawnsBG was set by the speech cutscene or by stage
            // 0.
            Quaternion quat = new Quaternion (0,0,0,0);
            GameObject wo = (GameObject) Object.Instantiate(warpBGObj,Vector3.zero,quat);
            
            //extra wormhole BG for before rival
            if (frenzyStage == 4){
                GameObject sky = (GameObject) Object.Instantiate(skyObj,transform.position,transform.rotation);
                sky.GetComponent<skyControl>().setType(1,5);
            }
        }
        
        //make a wave - cleanup
        this.makeWave (35);
        
        // Stage 4 also puts its level zone back to 2 at the start of each frenzy.
        if (frenzyStage == 4){lControl.GetComponent<levelControl>().zone = 2;} //revert to phase 1
        
        main.GetComponent<musicControl>().playMusic(8); //bonus music
    }
    
    /// <summary>
    /// Ends the frenzy on time over. It restores the normal textures, stops the swirl and timer,
    /// tells playerControl, and silences the loop at once rather than fading it.
    /// </summary>
    void kill(){
        this.makeWave (35);
        
        meshHolder.renderer.materials[1].mainTexture = bodyTexNorm;
        meshHolder.renderer.materials[2].mainTexture = gilTexNorm;
        transform.Find("axolotl/BONE MAIN/MESH_axoLegFL").renderer.material.mainTexture = bodyTexNorm;
        transform.Find("axolotl/BONE MAIN/MESH_axoLegFR").renderer.material.mainTexture = bodyTexNorm;
        transform.Find("axolotl/BONE MAIN/BONE middle/MESH_axoLegBL").renderer.material.mainTexture = bodyTexNorm;
        transform.Find("axolotl/BONE MAIN/BONE middle/MESH_axoLegBR").renderer.material.mainTexture = bodyTexNorm;
        
        darkSwirl.GetComponent<ParticleEmitter>().emit = false; //deactivate the swirl
        lControl.GetComponent<levelControl>().startTimer(false); //start stop timer - stops it in this instance
        
        lControl.GetComponent<levelControl>().screenFlash(4); //the nice flash prestored
        GetComponent<playerControl>().activateFrenzy(3); //let playerControl know there's a frenzy event - switch to right collider, etc
        
        frenzyLoopOn = false;
        frenzyLoopWasOn = false;
        frenzyLoopVol = 0;
        transform.Find("fx_frenzyLoop").GetComponent<AudioSource>().volume = 0;
        
        if (main.GetComponent<mainControl>().hatCurrent == 3){ //change texture for PORCUPINE BOZZ
            GameObject.Find("MESH_hatPorcupine").renderer.material.mainTexture = normalCapTex;
        }
        
        if (frenzyStage == 4){ //rival stage ending
            rival.GetComponent<rivalControl>().endChase();
            // For the rival stage, the restart point is the current position at height 0 and 15
            // units back on z; the rival restarts 5 units to its right on x.
            Vector3 posStay = transform.position;
            posStay.y = 0;
            posStay.z -= 15;
            lControl.GetComponent<levelControl>().startingPos = posStay;
            
            Vector3 rivalPos = posStay;
            rivalPos.x += 5;
            rival.GetComponent<rivalControl>().posInitial = rivalPos;
        }
    }
    
    /// <summary>
    /// Tints the level for the frenzy, then returns control.
    /// </summary>
    void changeWorld(){
        Color tileColor = new Color(0.15f,0.45f,1,1);
        Color tileEnd = new Color(0,0.11f,0.8f,1);
        
        // Stages 0-3 and 5 are recoloured; stage 4 skips the recolour and only gets the
        // finishEvent call.
        if (frenzyStage < 4 || frenzyStage == 5){ //don't do this during stage 4, we don't want it to mess up the backgroundsky texture
            if (GameObject.Find("meshFlower1")){GameObject.Find("meshFlower1").renderer.material.SetColor ("_EmisColor", tileEnd);}
            // The second flower mesh is tinted only for stages 0, 1, 2 and 5.
            if (frenzyStage < 3 || frenzyStage == 5){ //level 1
                if (GameObject.Find("meshFlower2")){GameObject.Find("meshFlower2").renderer.material.SetColor ("_EmisColor", tileEnd);} //not at the last level, flatland
            }
            GameObject.Find("meshGrass").renderer.material.SetColor ("_EmisColor", tileEnd);
            GameObject.Find("meshPlatformEdge").renderer.material.SetColor ("_EmisColor", tileColor);
            GameObject.Find("meshBuilding").GetComponent<mergeMesh>().darken();
            
            GameObject.Find("meshTile").renderer.material.mainTexture = blackTex;
            lControl.GetComponent<levelControl>().treeCycle(3); //sets game to frenzy state
        }
        
        // This call happens on every stage, including 4.
        lControl.GetComponent<levelControl>().finishEvent(3); //give the playerControl the controls back
    }
    
    public void  OnTriggerEnter ( Collider col  )
    {
        // Each enemy tag spawns its matching dead prefab, pushes it with the character's velocity
        // and kills the live one. The alive checks keep repeat triggers from killing the same
        // enemy twice.
        bool hitEnemy = false;
        
        //BEEEEEES
        if ((col.gameObject.tag == "enemy")&&(col.gameObject.GetComponent<flyerControl>().alive)){
            GameObject deadBee = (GameObject) Object.Instantiate(deadBeeObj,col.gameObject.transform.position,col.gameObject.transform.rotation);
            deadBee.GetComponent<deadEnemyControl>().setForce(rigidbody.velocity,true);
            col.gameObject.GetComponent<flyerControl>().kill(false);
            hitEnemy = true;
            
            bumblekill ++;
            // Only "enemy"-tagged kills count. The exact comparison unlocks the award once, on the
            // tenth kill.
            if (bumblekill == 10){main.GetComponent<mainControl>().unlockAward(21);}
        }
        
        //WORMS
        if ((col.gameObject.tag == "tweet")&&(col.gameObject.GetComponent<tweetControl>().alive)){
            GameObject deadBee = (GameObject) Object.Instantiate(deadTweetObj,col.gameObject.transform.position,col.gameObject.transform.rotation);
            deadBee.GetComponent<deadEnemyControl>().setForce(rigidbody.velocity,true);
            col.gameObject.GetComponent<tweetControl>().kill(false);
            hitEnemy = true;
        }
        
        //SUCCING FISH THINGS
        if ((col.gameObject.tag == "sucker")&&(col.gameObject.GetComponent<suckerControl>().alive)){
            GameObject deadsuck = (GameObject) Object.Instantiate(deadSuckerObj,col.gameObject.transform.position,col.gameObject.transform.rotation);
            deadsuck.GetComponent<deadEnemyControl>().setForce(rigidbody.velocity,true);
            col.gameObject.GetComponent<suckerControl>().kill(false);
            hitEnemy = true;
        }
        
        //SNAPPING FISH THINGS
        if ((col.gameObject.tag == "snapper")&&(col.gameObject.GetComponent<snapperControl>().alive)){
            GameObject deadsnap = (GameObject) Object.Instantiate(deadSnapperObj,col.gameObject.transform.position,col.gameObject.transform.rotation);
            deadsnap.GetComponent<deadEnemyControl>().setForce(rigidbody.velocity,true);
            col.gameObject.GetComponent<snapperControl>().kill(false);
            hitEnemy = true;
        }
        
        // Flash, freeze and bite happen once per trigger, whichever enemy was hit.
        if (hitEnemy){
            lControl.GetComponent<levelControl>().screenFlash(2);
            lControl.GetComponent<levelControl>().setFreeze(9);
            this.makeBite();
        }
        
        //hitting a cake
        if (col.gameObject.tag == "cake"){
            // Records the cake position for playerControl, marks the cake consumed, then freezes
            // the game and switches the level state.
            GetComponent<playerControl>().finishPoint = col.gameObject.transform.position;
            GetComponent<playerControl>().deathState = 6;
            GetComponent<LookAtMouse>().cakeConsumed();
            col.gameObject.GetComponent<cakeControl>().consume();
            
            lControl.GetComponent<levelControl>().screenFlash(4);
            lControl.GetComponent<levelControl>().setFreeze(9); //freeze the entire game for this amt of time - boss gets unfrozen till he move into position (in bossControl)
            
            lControl.GetComponent<levelControl>().finishEvent(2); //switch states
        }
        
        //rival
        if ((col.gameObject.tag == "rival") && (col.gameObject.GetComponent<rivalControl>().stateCurrent == 1)){
            // The rival can be hit only while its own state is 1.
            col.gameObject.GetComponent<rivalControl>().hit();
            cam.GetComponent<camControl>().shake(10);
            
            this.makeBite();
        }
    }
    
    public void  OnCollisionEnter ( Collision col  )
    {
        // A crumbler breaks on contact with a shake of 6.
        if (col.gameObject.tag == "crumbler"){
            col.gameObject.GetComponent<crumblerControl>().kill(true);
            cam.GetComponent<camControl>().shake(6);
            this.makeBite();
        }
        
        //diggast
        if (col.gameObject.name == "god"){
            Vector3 collisionPt = new Vector3 ();
		    // Keeps the last contact point as the launch direction; with no contacts it stays the
		    // zero vector.
		    foreach (ContactPoint ct in col.contacts){ //collision point - ie direction of launch
	            collisionPt  = ct.point; //we only want the last one
            }
            col.gameObject.GetComponent<finalBossControl>().hit(collisionPt);
            // Stopping the countdown and clearing both loop flags means the sound cannot be
            // unpaused after the boss hit.
            timerActive = false; //stops the axolotl moving
            frenzyLoopOn = false;
            frenzyLoopWasOn = false;
            this.makeBite();
        }
    }
    
    public void  finishEating (  )
    {
        // Resets to face0, stops the face cycle and countdown, and starts the timed burp ending in
        // state 10.
        faceCurrent = 0;
        this.changeFace();
        frenzy = false;
        stateCurrent = 10; //cools off for 'burp' cut scene
    }
    
    void makeBite(){ //CREATE A BITE OBJECT
        // The bite spawns 0.5 ahead of the character at a fixed height of 4.
        Vector3 bPos = transform.position;
        bPos += (transform.forward * 0.5f);
        bPos.y = 4; //move it up into the air
        GameObject bl = (GameObject) Object.Instantiate(biteObj,bPos,transform.rotation);
    }
    
    void makeWave ( float t  ){
        // Restarting resets the counter to t, so a new wave replaces one already running instead
        // of adding to it.
        waveCounter = t;
        frenzyWave.GetComponent<ParticleEmitter>().emit = true;
        frenzyWave.audio.Play();
    }
    
    public void  rivalDefeated (  ){
        // The award needs 75 or more seconds left, which from the default 99 means at most 24
        // counted seconds.
        if (tLimit >= 75){
            main.GetComponent<mainControl>().unlockAward(22);
        }
    }
}
