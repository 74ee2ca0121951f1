/*
 * Runs a timed intro logo sequence, then moves on to the title scene. Update eases the camera
 * position, field of view, background colour and water animation speed toward target values. A
 * state counter advances through four timed steps, and each step changes those targets. Pressing
 * Fire2 after a short cooldown, or reaching the last step, starts a fade-out particle effect. Once
 * the fade has run long enough, Update records scene 2 on the main control and loads "title".
 */
using System;
using UnityEngine;

[System.Serializable]
public class logoControl : UnityEngine.MonoBehaviour
{
    private UnityEngine.GameObject logo;
    private UnityEngine.GameObject cam;
    private UnityEngine.Vector3 camPosTarget;
    private UnityEngine.GameObject camMesh;
    private int state;
    private float lifeCounter;
    private UnityEngine.GameObject main;
    private float camZoomTarget = 45;
    private float camZoomMult = 1;
    private UnityEngine.GameObject warpBG;
    private UnityEngine.Vector3 camOffset;
    private UnityEngine.Vector3 camOffsetTarget;
    private float waterAnimSpeed = 0.35f;
    private float waterAnimSpeedTarget = 0.35f;
    /// <summary>
    /// 0 means no fade, 1 means fading, and 2 means the scene load was requested.
    /// </summary>
    private int fadeState;
    private float fadeCounter;
    /// <summary>
    /// Stops clicks from skipping the intro during its first 0.2 seconds.
    /// </summary>
    private float clickCD = 0.2f;
    private UnityEngine.Vector3 bgColour1;
    private UnityEngine.Vector3 bgColour2;
    private UnityEngine.Vector3 bgColourTarget;
    private UnityEngine.Vector3 bgColour;

    public virtual void Awake()
    {
        ((UnityEngine.ParticleEmitter) UnityEngine.GameObject.Find("fadeIn").GetComponent(typeof (UnityEngine.ParticleEmitter))).emit = true;
        this.cam = UnityEngine.GameObject.FindWithTag("MainCamera");
        this.logo = UnityEngine.GameObject.Find("MOD_oddityLogo");
        this.camMesh = UnityEngine.GameObject.Find("OBJ_introLogo/MESH_cam");
        this.main = UnityEngine.GameObject.Find("MAIN");
        this.warpBG = UnityEngine.GameObject.Find("OBJ_warpBG");
        ((warpBGControl) this.warpBG.GetComponent(typeof (warpBGControl))).setType(1);
        this.camOffsetTarget = new UnityEngine.Vector3(0.5f, 0, 0);
        this.camOffset = this.camOffsetTarget;
        this.bgColour1 = new UnityEngine.Vector3(0, 0.242f, 1);
        this.bgColour2 = new UnityEngine.Vector3(0.71f, 0.95f, 1);
        this.bgColourTarget = this.bgColour1;
        this.bgColour = this.bgColourTarget;
        // bgColour already equals its target here, so this only applies the starting colour to the
        // camera.
        this.updateColour();
    }

    public virtual void Update()
    {
        // Each eased value moves a fraction of its remaining gap per frame, deltaTime times a
        // rate, so it approaches the target smoothly without a fixed end time.
        this.camOffset += (this.camOffsetTarget - this.camOffset) * (UnityEngine.Time.deltaTime * 1.5f);
        this.camPosTarget = this.camMesh.transform.position + this.camOffset;
        this.cam.transform.position += (this.camPosTarget - this.cam.transform.position) * (UnityEngine.Time.deltaTime * 2.45f);
        this.cam.GetComponent<Camera>().fieldOfView += (this.camZoomTarget - this.cam.GetComponent<Camera>().fieldOfView) * (UnityEngine.Time.deltaTime * this.camZoomMult);
        // lifeCounter counts 25 units per second. For example, the 68-unit first step lasts about
        // 2.7 seconds.
        this.lifeCounter += UnityEngine.Time.deltaTime * 25;
        this.waterAnimSpeed += (this.waterAnimSpeedTarget - this.waterAnimSpeed) * (UnityEngine.Time.deltaTime * 3);
        this.warpBG.GetComponent<Animation>()["idle"].speed = this.waterAnimSpeed;
        if (this.fadeState > 0)
        {
            this.fadeCounter += UnityEngine.Time.deltaTime * 25;
        }
        if (this.clickCD > 0)
        {
            this.clickCD -= UnityEngine.Time.deltaTime;
            if (this.clickCD <= 0)
            {
                this.clickCD = 0;
            }
        }
        else if (UnityEngine.Input.GetButton("Fire2"))
        {
            this.fadeOut();
        }
        // The state checks run in order in the same frame, but each resets lifeCounter, so only
        // one step can advance per frame.
        if ((this.state == 0) && (this.lifeCounter >= 68))
        {
            this.state++;
            this.lifeCounter = 0;
            this.camZoomMult = 2.75f;
            this.camZoomTarget = 65;
            this.camOffsetTarget = UnityEngine.Vector3.zero;
        }
        if ((this.state == 1) && (this.lifeCounter >= 30))
        {
            this.state++;
            this.lifeCounter = 0;
            ((UnityEngine.ParticleEmitter) UnityEngine.GameObject.Find("PAR_oddityshine").GetComponent(typeof (UnityEngine.ParticleEmitter))).emit = true;
            UnityEngine.GameObject.Find("fx_logo3").GetComponent<AudioSource>().Play();
            this.bgColourTarget = new UnityEngine.Vector3(1, 1, 1);
            this.waterAnimSpeedTarget = 1.3f;
        }
        if ((this.state == 2) && (this.lifeCounter >= 15))
        {
            this.camZoomMult = 1;
            this.camZoomTarget = 50;
            this.state++;
            this.lifeCounter = 0;
            this.bgColourTarget = this.bgColour1;
            this.waterAnimSpeedTarget = 0.35f;
        }
        if ((this.state == 3) && (this.lifeCounter >= 45))
        {
            this.state++;
            this.lifeCounter = 0;
            this.fadeOut();
        }
        // Incrementing fadeState to 2 keeps this block from loading the level again. 28 units take
        // about 1.1 seconds.
        if ((this.fadeState == 1) && (this.fadeCounter >= 28))
        {
            this.fadeState++;
            ((mainControl) this.main.GetComponent(typeof (mainControl))).gotoScene = 2;
            UnityEngine.Application.LoadLevel("title");
        }
        this.updateColour();
    }

    /// <summary>
    /// The fadeState check means a click that arrives after the automatic fade does not restart the
    /// emitter.
    /// </summary>
    private void fadeOut()
    {
        if (this.fadeState == 0)
        {
            this.fadeState = 1;
            ((UnityEngine.ParticleEmitter) UnityEngine.GameObject.Find("fadeOut").GetComponent(typeof (UnityEngine.ParticleEmitter))).emit = true;
        }
    }

    private void updateColour()
    {
        this.bgColour += (this.bgColourTarget - this.bgColour) * (UnityEngine.Time.deltaTime * 3);
        UnityEngine.Color col = new UnityEngine.Color(this.bgColour.x, this.bgColour.y, this.bgColour.z, 1);
        this.cam.GetComponent<Camera>().backgroundColor = col;
    }

    public virtual void Main()
    {
    }
}
