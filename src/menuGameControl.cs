/*
 * Runs an on-screen button parented to the main camera. Depending on scene type, a press pauses or
 * resumes play, or ends credits or a cutscene early. A state number steers Update: -1 waits for an
 * integer counter to reach 46 before showing the button, 0 is idle, 1 is a short pulse after a
 * press, and 2 shrinks the button to nothing. clicked is the entry point: clickCheck tests the
 * hit, activate does the scene-specific work, and Update later restores or removes the button.
 * kill, revive and playerRespawn let other objects hide the button and bring it back.
 */
using UnityEngine;
#pragma warning disable 109

[System.Serializable]
public class menuGameControl : MonoBehaviour
{
    Transform menuImg;
    GameObject cam;
    bool functional;
    float collisionSize;
    /// <summary>
    /// Frame counter, advanced by counterMult whenever the state is not 0. The state checks compare
    /// it with ==, so it must land exactly on 46 or 8.
    /// </summary>
    int lifeCounter;
    int stateCurrent;
    float scale;
    float scaleTarget;
    Color colourActivate;
    Color colourNormal;
    public bool playerExists;
    /// <summary>
    /// 0 pauses or resumes the level, 1 ends the credits early, and 2 ends a cutscene early;
    /// setType sets it.
    /// </summary>
    int sceneType;
    GameObject lControl;
    /// <summary>
    /// Overall size factor, so at scale 1 the local scale is 5.
    /// </summary>
    float scaleMult;
    int counterMult;

    public menuGameControl()
    {
        collisionSize = 1.5f;
        stateCurrent = -1;
        scaleMult = 5f;
    }

    // base functions
    public virtual void Awake()
    {
        this.name = "OBJ_menuGame";
        this.colourActivate = new Color(0.09f, 1, 0, 1);
        this.colourNormal = new Color(1, 1, 1, 1);
        GameObject globj = GameObject.FindWithTag("Main");
        float zoom = ((mainControl)globj.GetComponent(typeof(mainControl))).zoomMult;
        float aspect = ((mainControl)globj.GetComponent(typeof(mainControl))).aspectMult;
        this.counterMult = ((mainControl)globj.GetComponent(typeof(mainControl))).counterMult;
        this.menuImg = this.transform.Find("menuImg");
        this.transform.localEulerAngles = new Vector3(270, 180, 0);
        this.cam = GameObject.FindWithTag("MainCamera");
        // Parenting to the camera makes the local offsets below relative to the view; they are
        // scaled by mainControl's zoom and aspect factors.
        this.transform.parent = this.cam.transform;
        {
            Vector3 pos = this.transform.localPosition;
            pos.x = 5.671f * aspect * zoom;
            this.transform.localPosition = pos;
        }
        {
            Vector3 pos = this.transform.localPosition;
            pos.y = 5.3f * zoom;
            this.transform.localPosition = pos;
        }
        this.lControl = GameObject.FindWithTag("GameController");
        // The button keeps zero scale and hidden renderers until the counter reaches 46 in state
        // -1.
        this.transform.localScale = Vector3.zero;
        this.appear(false);
    }

    public virtual void Update()
    {
        {
            Vector3 angles = this.menuImg.transform.localEulerAngles;
            // Spins the inner image 1.2 degrees per frame, whatever the frame time.
            angles.z = this.menuImg.transform.localEulerAngles.z - 1.2f;
            this.menuImg.transform.localEulerAngles = angles;
        }
        if (this.stateCurrent != 0)
        {
            this.lifeCounter += this.counterMult;
        }
        // The counter must hit 46 exactly; with counterMult 2, for example, it gets there on the
        // 23rd frame.
        if (this.stateCurrent == -1 && this.lifeCounter == 46)
        {
            this.stateCurrent = 0;
            this.scaleTarget = 1f;
            this.functional = true;
            this.appear(true);
        }
        // End of the press pulse. Level buttons become usable again in the normal colour; in other
        // scene types the button is removed.
        if (this.stateCurrent == 1 && this.lifeCounter == 8)
        {
            this.stateCurrent = 0;
            this.scaleTarget = 1f;
            this.lifeCounter = 0;
            if (this.sceneType == 0)
            {
                this.functional = true;
                this.renderer.material.SetColor("_EmisColor", this.colourNormal);
            }
            else
            {
                this.kill();
            }
        }
        // Steps scale by 0.06*counterMult per frame and clamps at the target. For example, going
        // from 1 to the 1.3 press size at counterMult 1 takes about 5 frames.
        if (this.scale != this.scaleTarget)
        {
            if (this.scale < this.scaleTarget)
            {
                this.scale += 0.06f * this.counterMult;
                if (this.scale >= this.scaleTarget)
                {
                    this.scale = this.scaleTarget;
                }
            }
            if (this.scale > this.scaleTarget)
            {
                this.scale -= 0.06f * this.counterMult;
                if (this.scale <= this.scaleTarget)
                {
                    this.scale = this.scaleTarget;
                }
            }
            this.transform.localScale = new Vector3(this.scale, this.scale, this.scale) * this.scaleMult;
        }
    }

    void appear(bool com)
    {
        // Shows or hides both the inner image and the button, and resets the glow colour.
        this.menuImg.renderer.enabled = com;
        this.renderer.enabled = com;
        this.renderer.material.SetColor("_EmisColor", this.colourNormal);
    }

    public virtual void setType(int com)
    {
        // Setting state 0 stops the counter, so the appear step for state -1 does not run after
        // this.
        this.sceneType = com;
        this.stateCurrent = 0;
    }

    public virtual void kill()
    {
        // State 2 has no counter check, so the button simply shrinks to zero and stays that way.
        this.scaleTarget = 0;
        this.functional = false;
        this.stateCurrent = 2;
    }

    /// <summary>
    /// Returns 0 when nothing is hit. On a hit, clickCheck has already run activate, which in scene
    /// type 0 flips Time.timeScale, so the result reflects the state after the press. A press while
    /// running pauses play and returns 2; a press while paused resumes play and returns 1.
    /// </summary>
    public virtual int clicked(Vector3 clickPos)
    {
        bool shouldClick = false;
        int returnVal = 0;
        if (this.functional)
        {
            if (this.sceneType == 0)
            {
                // Presses in a level are ignored while the level's info box is on.
                if (!((levelControl)this.lControl.GetComponent(typeof(levelControl))).infoBoxOn)
                {
                    shouldClick = this.clickCheck(clickPos);
                }
            }
            else
            {
                shouldClick = this.clickCheck(clickPos);
            }
        }
        if (shouldClick)
        {
            if (Time.timeScale > 0)
            {
                returnVal = 1;
            }
            else
            {
                returnVal = 2;
            }
        }
        return returnVal;
    }

    bool clickCheck(Vector3 clickPos)
    {
        bool val = false;
        float xDif = this.transform.position.x - clickPos.x;  // distance between the object and the raycast point
        float zDif = this.transform.position.z - clickPos.z;
        // Measures distance in the x-z plane only. The hit radius is a fifth of the local scale,
        // so 1 unit at scale 1 (local scale 5).
        float radVal = Mathf.Sqrt(xDif * xDif + zDif * zDif);
        if (radVal < this.transform.localScale.x * 0.2f)
        {
            // activate runs before the sound plays and before clicked reads Time.timeScale.
            this.activate();
            val = true;
            this.audio.Play();
        }
        return val;
    }

    public virtual void revive()
    {
        // Restarts the appear sequence: state -1 with the counter at 0 shows the button again
        // after 46 counts.
        this.lifeCounter = 0;
        this.stateCurrent = -1;
    }

    void activate()
    {
        // Setting functional to false blocks further presses until Update ends the pulse 8 counts
        // later.
        this.functional = false;
        this.lifeCounter = 0;
        this.scaleTarget = 1.3f;
        this.stateCurrent = 1;
        this.renderer.material.SetColor("_EmisColor", this.colourActivate);
        if (this.sceneType == 0)
        {
            // Toggles pause. Setting timeScale to 0 stops the game, the bubble sound and the
            // music, and opens the game menu; otherwise play resumes and the menu buttons and
            // texts are reset.
            if (Time.timeScale > 0)
            {
                Time.timeScale = 0;
                ((swimSound)GameObject.Find("bubbleTrail2").GetComponent(typeof(swimSound))).isOn = false;
                ((levelControl)this.lControl.GetComponent(typeof(levelControl))).displayGameMenu();
                ((musicControl)GameObject.Find("MAIN").GetComponent(typeof(musicControl))).gamePaused(true);
            }
            else
            {
                ((swimSound)GameObject.Find("bubbleTrail2").GetComponent(typeof(swimSound))).isOn = true;
                Time.timeScale = 1;
                ((levelControl)this.lControl.GetComponent(typeof(levelControl))).menuSelectCycle(1);
                ((levelControl)this.lControl.GetComponent(typeof(levelControl))).textCycle(3);
                ((musicControl)GameObject.FindWithTag("Main").GetComponent(typeof(musicControl))).gamePaused(false);
            }
        }
        if (this.sceneType == 1)
        {
            ((creditsControl)this.lControl.GetComponent(typeof(creditsControl))).finishEarly();
        }
        if (this.sceneType == 2)
        {
            ((cutSceneControl)this.lControl.GetComponent(typeof(cutSceneControl))).finishEarly();
        }
    }

    public virtual void playerRespawn(int com)
    {
        // 0 means the player is back and the button reappears; any other value hides it.
        if (com == 0)
        {
            this.playerExists = true;
            this.revive();
        }
        else
        {
            this.playerExists = false;
            this.kill();
        }
    }

    public virtual void Main()
    {
    }
} // class menuGameControl
