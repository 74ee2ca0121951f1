/*
 * Runs one menu button. The button grows in, becomes usable, and takes a press through a rectangle
 * test in the x-z plane. After a short pulse it either cycles a setting or carries out its action.
 * setType picks the label and decides whether the button is a two-way setting (sound or control)
 * or a one-shot action. A press disables every menuSelect button through menuSelectCycle. A
 * setting button re-enables them all when done, while an action button sends all of them into the
 * shrink-and-destroy state. Labels are separate text objects linked back by ID so that textCycle
 * can remove them.
 */
using UnityEngine;
#pragma warning disable 109

[System.Serializable]
public class menuSelectControl : MonoBehaviour
{
    public GameObject textHolderObj;
    float scaleTarget;
    float scale;
    int lifeCounter;
    int stateCurrent;
    GameObject cam;
    float cSize;
    bool functional;
    Color colourInactive;
    Color colourActivate;
    Color colourNormal;
    /// <summary>
    /// Button kind set by setType: 0 is continue, 1 retry, 3 quit and 11 wipe data. The same value
    /// is stamped on this button's texts as their linkage.
    /// </summary>
    int ID;
    /// <summary>
    /// "sound" or "control" for two-way settings; left null for action buttons.
    /// </summary>
    string choiceType;
    /// <summary>
    /// Number of options. Above 1, a press cycles choice instead of triggering an action.
    /// </summary>
    int choiceTotal;
    int choice;
    /// <summary>
    /// Read from mainControl in Awake; setType's parameter of the same name does not change it.
    /// </summary>
    int sceneType;
    GameObject lControl;
    GameObject main;
    GameObject menuGame;
    int counterMult;

    public menuSelectControl()
    {
        scaleTarget = 1;
        stateCurrent = -1;
        cSize = 3.4f;
        choiceTotal = 1;
    }

    // base functions
    public virtual void Awake()
    {
        this.transform.localEulerAngles = new Vector3(270, 180, 0);
        this.cam = GameObject.FindWithTag("MainCamera");
        // counterMult is still 0 here, so scale stays 0 and the button starts at local scale
        // (0,0,1); growth begins in Update.
        this.updateScale();
        this.colourActivate = new Color(0.09f, 1, 0, 1);
        this.colourNormal = new Color(1, 1, 1, 1);
        this.colourInactive = new Color(0, 0.16f, 1, 1);
        // The button starts in the inactive colour; Update switches it to normal once it becomes
        // usable.
        this.colourChange("inactive");
        this.lControl = GameObject.FindWithTag("GameController");
        this.main = GameObject.FindWithTag("Main");
        this.counterMult = ((mainControl)this.main.GetComponent(typeof(mainControl))).counterMult;
        this.sceneType = ((mainControl)this.main.GetComponent(typeof(mainControl))).sceneType;
        // The camera menu button is looked up only in scene types 0 and 20, and clicked uses it
        // for retry and quit.
        if (this.sceneType == 0 || this.sceneType == 20)
        {
            this.menuGame = GameObject.FindWithTag("menuItem");
        }
        float newX = this.transform.position.x + 0.5f;
        {
            Vector3 pos = this.transform.position;
            pos.x = newX;
            this.transform.position = pos;
        }
    }

    public virtual void Update()
    {
        this.updateScale();
        if (this.stateCurrent != 0)
        {
            this.lifeCounter += this.counterMult;
            // The button becomes usable after 4 counts, for example 2 frames at counterMult 2. The
            // == check needs the counter to land exactly on 4.
            if (this.stateCurrent == -1 && this.lifeCounter == 4)
            {
                this.stateCurrent = 0;
                this.functional = true;
                this.colourChange("normal");
            }
            if (this.stateCurrent == 1 && this.lifeCounter == 8)
            {
                // Setting button: choice steps forward and wraps. For example, with 2 options, 1
                // becomes 2 and then wraps to 0.
                if (this.choiceTotal > 1)
                {
                    this.choice++;
                    if (this.choice == this.choiceTotal)
                    {
                        this.choice = 0;
                    }
                    // The old label is removed before the new one is made, so only the current
                    // option's text stays linked to this ID.
                    this.textCycle(0);
                    if (this.choiceType == "sound")
                    {
                        // The text is read from the new choice before the setting is stored and
                        // saved.
                        string soundText = this.getSoundText();
                        ((mainControl)this.main.GetComponent(typeof(mainControl))).setSound(this.choice);
                        ((mainControl)this.main.GetComponent(typeof(mainControl))).saveData();
                        this.createText(soundText);
                    }
                    if (this.choiceType == "control")
                    {
                        string controlText = this.getControlText();
                        ((mainControl)this.main.GetComponent(typeof(mainControl))).controlType = this.choice;
                        ((mainControl)this.main.GetComponent(typeof(mainControl))).saveData();
                        this.createText(controlText);
                    }
                    // Re-enables every button, this one included, once the press is done.
                    this.menuSelectCycle(1);
                }
                else
                {
                    // Action button: every menu button shrinks and is destroyed, then the action
                    // below runs.
                    this.menuSelectCycle(2);
                    // Continue: uncovers the screen, resumes the sound and music, and sets
                    // Time.timeScale back to 1.
                    if (this.ID == 0)
                    {
                        ((levelControl)this.lControl.GetComponent(typeof(levelControl))).screenCoverCycle(1);
                        ((swimSound)GameObject.Find("bubbleTrail2").GetComponent(typeof(swimSound))).isOn = true;
                        ((musicControl)this.main.GetComponent(typeof(musicControl))).gamePaused(false);
                        ((levelControl)this.lControl.GetComponent(typeof(levelControl))).textCycle(3);
                        Time.timeScale = 1;
                    }
                    // Retry: leaves the level, sets the next scene (0 for a normal level, 20 for a
                    // race) and fades out.
                    if (this.ID == 1)
                    {
                        ((levelControl)this.lControl.GetComponent(typeof(levelControl))).quitLevel();
                        if (((levelControl)this.lControl.GetComponent(typeof(levelControl))).isRace == 0)
                        {
                            ((mainControl)this.main.GetComponent(typeof(mainControl))).gotoSubScene = 0;
                            ((mainControl)this.main.GetComponent(typeof(mainControl))).gotoScene = 0;
                            ((levelControl)this.lControl.GetComponent(typeof(levelControl))).removeHUD(0);
                            ((levelControl)this.lControl.GetComponent(typeof(levelControl))).removeHUD(1);
                        }
                        else
                        {
                            ((mainControl)this.main.GetComponent(typeof(mainControl))).gotoScene = 20;
                            ((mainControl)this.main.GetComponent(typeof(mainControl))).gotoSubScene = 0;
                        }
                        ((levelControl)this.lControl.GetComponent(typeof(levelControl))).textCycle(3);
                        ((swimSound)GameObject.Find("bubbleTrail2").GetComponent(typeof(swimSound))).isOn = false;
                        ((mainControl)this.main.GetComponent(typeof(mainControl))).fade(false);
                    }
                    if (this.ID == 3)
                    {
                        ((levelControl)this.lControl.GetComponent(typeof(levelControl))).quitLevel();
                        if (((levelControl)this.lControl.GetComponent(typeof(levelControl))).isRace == 0)
                        {
                            // Quit picks its sub-scene from the current level and the unlocked
                            // count; a race goes to sub-scene 2 instead.
                            if (((mainControl)this.main.GetComponent(typeof(mainControl))).levelCurrent != 0)
                            {
                                ((mainControl)this.main.GetComponent(typeof(mainControl))).gotoSubScene = 1;
                                ((mainControl)this.main.GetComponent(typeof(mainControl))).gotoScene = 1;
                            }
                            else if (((mainControl)this.main.GetComponent(typeof(mainControl))).levelsUnlocked < 2)
                            {
                                ((mainControl)this.main.GetComponent(typeof(mainControl))).gotoScene = 1;
                                ((mainControl)this.main.GetComponent(typeof(mainControl))).gotoSubScene = 1;
                            }
                            else
                            {
                                ((mainControl)this.main.GetComponent(typeof(mainControl))).gotoScene = 1;
                                ((mainControl)this.main.GetComponent(typeof(mainControl))).gotoSubScene = 0;
                            }
                            ((levelControl)this.lControl.GetComponent(typeof(levelControl))).removeHUD(0);
                            ((levelControl)this.lControl.GetComponent(typeof(levelControl))).removeHUD(1);
                        }
                        else
                        {
                            ((mainControl)this.main.GetComponent(typeof(mainControl))).gotoScene = 1;
                            ((mainControl)this.main.GetComponent(typeof(mainControl))).gotoSubScene = 2;
                        }
                        ((swimSound)GameObject.Find("bubbleTrail2").GetComponent(typeof(swimSound))).isOn = false;
                        ((levelControl)this.lControl.GetComponent(typeof(levelControl))).textCycle(3);
                        ((mainControl)this.main.GetComponent(typeof(mainControl))).fade(false);
                    }
                    // Wipe data hands control to menuControl on the GameController object.
                    if (this.ID == 11)
                    {
                        ((menuControl)this.lControl.GetComponent(typeof(menuControl))).setupWipeDataMenu();
                    }
                }
            }
            // Shrinking buttons are destroyed 18 counts after activate(2).
            if (this.stateCurrent == 2 && this.lifeCounter == 18)
            {
                ((mainControl)GameObject.FindWithTag("Main").GetComponent(typeof(mainControl))).destroyObj(this.gameObject);
            }
        }
    }

    void updateScale()
    {
        if (this.scale != this.scaleTarget)
        {
            if (this.scale < this.scaleTarget)
            {
                // Steps 0.07*counterMult per frame toward scaleTarget and clamps. For example,
                // going from 0 to 1 at counterMult 1 takes 15 frames.
                this.scale += 0.07f * this.counterMult;
                if (this.scale >= this.scaleTarget)
                {
                    this.scale = this.scaleTarget;
                }
            }
            if (this.scale > this.scaleTarget)
            {
                this.scale -= 0.07f * this.counterMult;
                if (this.scale <= this.scaleTarget)
                {
                    this.scale = this.scaleTarget;
                }
            }
            // The button shape is 22 by 8 times the scale; z is reset to 1 so depth does not
            // scale.
            this.transform.localScale = new Vector3(22, 8, 1) * this.scale;
            {
                Vector3 localScale = this.transform.localScale;
                localScale.z = 1;
                this.transform.localScale = localScale;
            }
        }
    }

    public virtual void setType(int t, int sceneType)
    {
        // Only sceneType 0 gets a label; any other value leaves it null. An unknown t in scene 0
        // shows "?".
        string buttonText = null;
        if (sceneType == 0)
        {
            buttonText = "?";
            if (t == 0)
            {
                buttonText = "CONTINUE";
            }
            if (t == 1)
            {
                buttonText = "RETRY";
            }
            if (t == 2)
            {
                buttonText = "SOUND";
            }
            if (t == 3)
            {
                buttonText = "QUIT";
            }
            if (t == 10)
            {
                buttonText = "SOUND";
            }
            if (t == 11)
            {
                buttonText = "WIPE DATA";
            }
            if (t == 12)
            {
                buttonText = "CONTROL";
            }
        }
        // ID is set before createText so the new text is linked to it.
        this.ID = t;
        // Setting buttons show the current option instead of the plain label, reading the saved
        // value from the mainControl found in Awake.
        if (buttonText == "SOUND")
        {
            this.choiceType = "sound";
            this.choiceTotal = 2;
            this.choice = ((mainControl)this.main.GetComponent(typeof(mainControl))).soundState;
            buttonText = this.getSoundText();
        }
        if (buttonText == "CONTROL")
        {
            // Control buttons also turn on their child controlText renderer.
            this.transform.Find("controlText").renderer.enabled = true;
            this.choiceType = "control";
            this.choiceTotal = 2;
            this.choice = ((mainControl)this.main.GetComponent(typeof(mainControl))).controlType;
            buttonText = this.getControlText();
        }
        this.createText(buttonText);
    }

    void createText(string tStr)
    {
        float xMult = 2.2f;
        float zMult = 0.25f;
        // Control labels use a smaller x factor and no z offset, which is why choiceType must be
        // set before this call.
        if (this.choiceType == "control")
        {
            xMult = 1.85f;
            zMult = 0;
        }
        // The text is spawned at the button's position and then moved 2.3 down in y.
        GameObject newObj = (GameObject)UnityEngine.Object.Instantiate(this.textHolderObj, this.transform.position, new Quaternion(0, 0, 0, 0));
        ((textHolderControl)newObj.GetComponent(typeof(textHolderControl))).setText(tStr, this.transform.position.x - 0.8f, this.transform.position.z + zMult, 0, xMult, 40, "middle", 0, "blue", 8);
        {
            float newY = this.transform.position.y - 2.3f;
            Vector3 pos = newObj.transform.position;
            pos.y = newY;
            newObj.transform.position = pos;
        }
        ((textHolderControl)newObj.GetComponent(typeof(textHolderControl))).canDestroy = true;
        ((textHolderControl)newObj.GetComponent(typeof(textHolderControl))).linkage = this.ID;
    }

    string getControlText()
    {
        string castStr = null;
        if (this.choice == 0)
        {
            castStr = "TOUCH POINT";
        }
        else
        {
            castStr = "VIRTUAL STICK";
        }
        return castStr;
    }

    string getSoundText()
    {
        string castStr = null;
        // Choice 0 means sound on and any other value means off; the same number is passed to
        // setSound.
        if (this.choice == 0)
        {
            castStr = "SOUND: ON";
        }
        else
        {
            castStr = "SOUND: OFF";
        }
        return castStr;
    }

    void colourChange(string colourType)
    {
        // An unrecognised name leaves the zero colour.
        Color returnedColour = new Color();
        if (colourType == "normal")
        {
            returnedColour = this.colourNormal;
        }
        if (colourType == "activate")
        {
            returnedColour = this.colourActivate;
        }
        if (colourType == "inactive")
        {
            returnedColour = this.colourInactive;
        }
        this.renderer.material.SetColor("_EmisColor", returnedColour);
    }

    void menuSelectCycle(int com)
    {
        GameObject[] menuSelectArray = null;
        // Reaches every button tagged menuSelect, this one included.
        menuSelectArray = GameObject.FindGameObjectsWithTag("menuSelect");
        {
            GameObject[] objects = menuSelectArray;
            int index = 0;
            for (; index < objects.Length; index++)
            {
                GameObject obj = objects[index];
                ((menuSelectControl)obj.GetComponent(typeof(menuSelectControl))).activate(com);
            }
        }
    }

    void textCycle(int com)
    {
        GameObject[] textArray = null;
        textArray = GameObject.FindGameObjectsWithTag("text");
        {
            GameObject[] objects = textArray;
            int index = 0;
            for (; index < objects.Length; index++)
            {
                GameObject obj = objects[index];
                // Only com 0 does anything: it kills the texts whose linkage equals this ID.
                if ((com == 0) && ((textHolderControl)obj.GetComponent(typeof(textHolderControl))).linkage == this.ID)
                {
                    ((textHolderControl)obj.GetComponent(typeof(textHolderControl))).kill();
                }
            }
        }
    }

    public virtual void activate(int com)
    {
        // com 0 only disables input; the button keeps its scale and state.
        if (com == 0)
        {
            this.functional = false;
        }
        // com 1 returns the button to idle at full size in the normal colour.
        if (com == 1)
        {
            this.functional = true;
            this.scaleTarget = 1;
            this.colourChange("normal");
            this.stateCurrent = 0;
            this.lifeCounter = 0;
        }
        // com 2 removes the button's text and starts the shrink; Update destroys the button 18
        // counts later.
        if (com == 2)
        {
            this.textCycle(0);
            this.functional = false;
            this.scaleTarget = 0;
            this.lifeCounter = 0;
            this.stateCurrent = 2;
        }
    }

    public virtual void clicked(Vector3 cPoint)
    {
        if (this.functional)
        {
            {
                // Hit rectangle around the button with cSize 3.4: x runs from 4.08 left to 2.89
                // right, and z from 0.85 below to about 1.05 above.
                if (!(cPoint.x < this.transform.position.x - this.cSize * 1.2f))
                {
                    if (!(cPoint.x > this.transform.position.x + this.cSize * 0.85f))
                    {
                        if (!(cPoint.z < this.transform.position.z - this.cSize * 0.25f))
                        {
                            if (!(cPoint.z > this.transform.position.z + this.cSize * 0.31f))
                            {
                                // Disables all buttons first, then marks this one as pressed;
                                // Update finishes the press 8 counts later.
                                this.menuSelectCycle(0);
                                this.stateCurrent = 1;
                                this.colourChange("activate");
                                this.scaleTarget = 1.3f;
                                // In scene type 1, a one-shot press switches off clickControl.
                                if (this.sceneType == 1 && this.choiceTotal == 1)
                                {
                                    ((clickControl)this.lControl.GetComponent(typeof(clickControl))).alive = false;
                                }
                                // Retry and quit also shrink the camera menu button, which relies
                                // on menuGame having been found in Awake.
                                if (this.ID == 1 || this.ID == 3)
                                {
                                    ((menuGameControl)this.menuGame.GetComponent(typeof(menuGameControl))).kill();
                                }
                                this.audio.Play();
                            }
                        }
                    }
                }
            }
        }
    }

    public virtual void Main()
    {
    }
} // class menuSelectControl
