/*
 * Drives the menu axolotl. It eases the model between an off-screen spot and menu positions, bobs
 * it along z and steers its rotation after the scene object "rotDir". It also plays pose, spin and
 * squirm reactions, each with its own face texture. Callers use activate to pick where it sits and
 * axoEvent to start reactions. Update runs the timers those calls set, and FixedUpdate moves the
 * model. canChangeHat goes true only when a countdown set by a move, pose or hat change runs out.
 */
using UnityEngine;
using System;

[System.Serializable]
public class axoMenuControl : MonoBehaviour
{
    private Transform meshHolder;
    private Transform animHolder;
    private float animSpeed = 1;
    private float animSpeedTarget = 1;

    private Quaternion rotDefault;
    private Quaternion rotTarget;
    private Quaternion rotCurrent;
    private GameObject rotDir;
    private Quaternion rotOffset;

    private Vector3 posOn;
    private Vector3 posOn2;

    private Vector3 posOff;
    private Vector3 posTarget;
    private Vector3 posCurrent;

    private float zOffset;
    private float zCounter;
    private bool rising = true;

    private int spinning;
    private float spinCounter;
    private float squirmCounter;

    public Texture face0;
    public Texture face1;
    public Texture face2;
    public Texture face3;
    public Texture face4;
    public Texture face5;

    /// <summary>
    /// faceCounter drops 10 per second, so a value of 4 keeps a temporary face for 0.4 s before
    /// face 0 returns.
    /// </summary>
    private float faceCounter;
    private int faceCurrent;

    /// <summary>
    /// blinkLimit starts at 0, so the first Update blinks at once and picks a real limit.
    /// </summary>
    private float blinkCounter;
    private float blinkLimit;

    /// <summary>
    /// poseState 1 and 2 are the two stages of the "pose" reaction, 4 follows a spin and 0 is idle.
    /// poseCounter counts 25 per second within a stage.
    /// </summary>
    private float poseCounter;
    private int poseState;
    /// <summary>
    /// Set by activate(1). The move off-screen waits until poseState is 0, so a running reaction
    /// finishes first.
    /// </summary>
    private bool vanishReady = false;

    public bool canChangeHat;
    private float canChangeHatCounter;

    public axoMenuControl()
    {

    }

    public void Awake ()
    {
        meshHolder = transform.Find("axolotl/BONE MAIN");
        animHolder = transform.Find("axolotl");

        transform.localScale = new Vector3(4, 4, 4);
        posOn = new Vector3(5.6f, -8, -3);
        posOn2 = new Vector3(5, -8, -2);

        // posOff is posOn shifted by (7.2, 0, -7.2), which gives (12.8, -8, -10.2). The model
        // starts there and eases in once activate picks an on-screen spot.
        posOff = posOn;
        posOff.x += 7.2f;
        posOff.z -= (7.2f);

        posTarget = posOff;
        posCurrent = posOff;
        transform.position = posTarget;

        rotDefault = new Quaternion(.1f, -.5f, -.8f, .2f);
        rotTarget = rotDefault;

        animHolder.animation["pose"].speed = 1.35f;
        animHolder.animation["squirm"].speed = 1.35f;

        // Spins and resets turn this object, and Update slerps the model after it, so it must
        // exist in the scene.
        rotDir = GameObject.Find("rotDir");
        rotDir.transform.rotation = rotDefault;
    }

    public void Update ()
    {
        // Exponential ease: each frame closes deltaTime*8 of the gap to animSpeedTarget, about 13%
        // at 60 fps.
        animSpeed += (animSpeedTarget - animSpeed) * (Time.deltaTime * 8);
        animHolder.animation["swim"].speed = animSpeed;

        rotCurrent = Quaternion.Slerp(rotCurrent, rotDir.transform.rotation, Time.deltaTime * 7.5f);
        transform.rotation = rotCurrent;

        if (faceCounter > 0)
        {
            faceCounter -= Time.deltaTime * 10;
            if (faceCounter <= 0)
            {
                faceCounter = 0;
                changeFace(0);
            }
        }

        blinkCounter += Time.deltaTime * 22;
        // The blink counter runs at 22 per second. With limits of 50 to 70, a blink comes every
        // 2.3 to 3.2 s.
        if (blinkCounter >= blinkLimit) blink();

        if (poseState > 0)
        {
            poseCounter += Time.deltaTime * 25;

            if (poseState == 1)
            {
                // Stage 1 lasts 4/25 = 0.16 s. It then fades back to swim, shows face 2 for 0.4 s
                // and moves to stage 2.
                if (poseCounter >= 4)
                {
                    animHolder.animation.CrossFade("swim", .35f);
                    poseState = 2;

                    changeFace(2);
                    faceCounter = 4;
                }
            }

            if (poseState == 2)
            {
                if (poseCounter >= 9)
                {
                    animHolder.animation.CrossFade("swim", .35f);
                    poseCounter = 0;
                    poseState = 0;
                }
            }

            if (poseState == 4)
            {
                // This state ends after 8 ticks (0.32 s), before the spin itself does (360 degrees
                // at 500 per second, 0.72 s). Face 3 is shown unless face 4 is up.
                if (poseCounter >= 8)
                {
                    poseState = 0;

                    if (faceCurrent != 4)
                    {
                        changeFace(3);
                        faceCounter = 5.5f;
                    }
                }
            }
        }

        if (poseState == 0 && vanishReady == true)
        {
            vanishReady = false;
            posTarget = posOff;
        }

        // A squirm lasts 20 ticks (0.8 s) before fading back to swim.
        if (squirmCounter > 0)
        {
            squirmCounter -= Time.deltaTime * 25;
            if (squirmCounter <= 0)
            {
                animHolder.animation.CrossFade("swim", .25f);
                squirmCounter = 0;
            }
        }

        if (spinning != 0)
        {
            float amount = Time.deltaTime * 500;

            Vector3 spinAngles = rotDir.transform.localEulerAngles;
            spinAngles.z += amount * spinning;
            rotDir.transform.localEulerAngles = spinAngles;

            spinCounter += amount;

            // Once a full turn is summed, rotDir snaps to rotDefault and any overshoot past 360 is
            // dropped. The model still eases there through the slerp.
            if (spinCounter >= 360)
            {
                spinCounter = 0;
                spinning = 0;
                rotDir.transform.rotation = rotDefault;
            }
        }

        if (canChangeHatCounter > 0)
        {
            canChangeHatCounter -= Time.deltaTime * 25;

            if (canChangeHatCounter <= 0)
            {
                canChangeHatCounter = 0;
                canChangeHat = true;
            }
        }
    }

    /// <summary>
    /// Every event first resets the face to 0 and the swim speed target to 1, which cancels the
    /// last reaction's face and speed. poseCounter is reset at the end for any com, known or not.
    /// </summary>
    public void axoEvent (int com)
    {
        changeFace(0);
        animSpeedTarget = 1;

        if (com == 0)
        {
                animHolder.animation.CrossFade("pose", .15f);
                squirmCounter = 0;
                poseState = 1;

                canChangeHat = false;
                canChangeHatCounter = 12;
        }

        if (com == 1)
        {
            // A spin request is ignored while a spin is running. com 1 turns one way and com 2 the
            // other.
            if (spinning == 0)
            {
                spinning = -1;
                poseState = 4;
            }
        }

        if (com == 2)
        {
            if (spinning == 0)
            {
                spinning = 1;
                poseState = 4;
            }
        }

        if (com == 3)
        {
            changeFace(4);
            animSpeedTarget = 1.75f;
        }

        if (com == 4)
        {
            // A squirm can't restart until the previous one has ended.
            if (squirmCounter == 0)
            {
                animHolder.animation.CrossFade("squirm", .22f);
                squirmCounter = 20;
                changeFace(5);
                faceCounter = 7.5f;
            }
        }

        poseCounter = 0;
    }

    private void blink()
    {
        // The blink face only replaces the neutral face, so other expressions aren't cut off.
        // faceCounter 1 holds it for 0.1 s.
        if (faceCurrent == 0)
        {
            changeFace(1);
            faceCounter = 1;
        }

        blinkCounter = 0;
        // Random.value lies in [0, 1], so Ceil gives 0 to 20 and the next limit is 50 to 70.
        blinkLimit = Mathf.Ceil(UnityEngine.Random.value * 20) + 50;
    }

    public void changeFace (int com)
    {
        // Does nothing when the face is already shown. A com outside 0 to 5 sets the texture to
        // null.
        if (faceCurrent != com)
        {
            Texture faceTex = null;

            if (com == 0) faceTex = face0;
            if (com == 1) faceTex = face1;
            if (com == 2) faceTex = face2;
            if (com == 3) faceTex = face3;
            if (com == 4) faceTex = face4;
            if (com == 5) faceTex = face5;

            faceCurrent = com;
            meshHolder.renderer.material.mainTexture = faceTex;
        }
    }

    public void FixedUpdate ()
    {
        posCurrent += (posTarget - posCurrent) * (Time.deltaTime * 3);

        if (rising == true)
        {
            zCounter += Time.deltaTime * 9;
            if (zCounter >= 10) rising = false;
        }
        else
        {
            zCounter -= Time.deltaTime * 9;
            if (zCounter <= -10) rising = true;
        }

        // zCounter swings between -10 and 10, so zShift swings by ±0.5. zOffset eases toward it,
        // which rounds off the turnarounds.
        float zShift = zCounter * .05f;
        zOffset += (zShift - zOffset) * (Time.deltaTime * 1.5f);

        // The bob is added after posCurrent and never stored in it, so it doesn't build up.
        transform.position = posCurrent;
        Vector3 tempPos = transform.position;
        tempPos.z = tempPos.z + zOffset;
        transform.position = tempPos;
    }

    public void activate (int com)
    {
        if (com == 0)
        {
            // rotDir is reset only when the target actually changes, so a repeated call doesn't
            // cut a spin short. The hat countdown of 9 ticks (0.36 s) restarts either way.
            if (posTarget != posOn)
            {
                posTarget = posOn;
                rotDir.transform.rotation = rotDefault;
            }

            canChangeHatCounter = 9;
        }

        if (com == 1)
        {
            // Leaving and com 2 both block hat changes and drop any pending countdown.
            vanishReady = true;
            canChangeHat = false;
            canChangeHatCounter = 0;
        }

        if (com == 2)
        {
            posTarget = new Vector3(0, -8, 2);
            rotDir.transform.rotation = new Quaternion(0, -.5f, -.8f, 0);
            canChangeHat = false;
            canChangeHatCounter = 0;
        }

        if (com == 3)
        {
            if (posTarget != posOn2)
            {
                posTarget = posOn2;
                rotDir.transform.rotation = rotDefault;
            }

            canChangeHatCounter = 9;
        }
    }

    public void changeHat ()
    {
        canChangeHat = false;
        // Blocks further hat changes for 13 ticks (0.52 s).
        canChangeHatCounter = 13;
    }
}
