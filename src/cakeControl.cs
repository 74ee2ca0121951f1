/*
 * Runs a cake pickup. Before consume, it pulses the glow colour of its wave and can drift toward
 * the player. consume parents it to the player and starts the eating phase. In that phase it moves
 * to a local spot on the player and shrinks, playing a sound and showing "MUNCH" text every 8
 * ticks. Below a scale of 0.25 it hides its mesh, stops its bubbles and calls finishEating on the
 * player's frenzyControl.
 */
using UnityEngine;
using System;

[System.Serializable]
public class cakeControl : MonoBehaviour
{
    private Transform cakeWave;

    private Color colour1;
    private Color colour2;
    private Color colourCurrent;
    private Color colourTarget;
    private bool colourRising = true;
    private float colourCounter;

    private bool consumed;
    private Vector3 posTarget;
    private GameObject player;
    private bool alive = true;
    private float munchCounter;

    private Transform meshHolder;

    public bool followPlayer;
    private Quaternion rotTarget;

    public cakeControl()
    {

    }

    public void Awake()
    {
        animation["idle"].speed = 1.4f;

        cakeWave = transform.Find("cakeWave");

        colour1 = new Color(0.64f, 1, 1, 1);
        colour2 = new Color(0.99f, 0.25f, 1, 1);
        colourCurrent = colour1;
        colourTarget = colour2;
        updateColour();

        // Both before and after consume, Update slerps the cake toward this fixed rotation.
        rotTarget = new Quaternion(-.2f, -.8f, -.4f, -.3f);

        meshHolder = transform.Find("MESH_cake");
    }

    public void Update()
    {
        transform.rotation = Quaternion.Slerp(transform.rotation, rotTarget, Time.deltaTime * 2);

        if (consumed == false)
        {
            colourCounter += Time.deltaTime * 25;
            // colourCounter counts 25 per second, so the glow target swaps between the two colours
            // every 15 ticks (0.6 s).
            if (colourCounter >= 15)
            {
                if (colourRising)
                {
                    colourRising = false;
                    colourTarget = colour1;
                }
                else
                {
                    colourRising = true;
                    colourTarget = colour2;
                }
                colourCounter = 0;
            }

            if (followPlayer == true)
            {
                player = GameObject.FindWithTag("Player");
                transform.position += (player.transform.position - transform.position) * (Time.deltaTime * 6.5f);
            }

            // The glow colour eases toward its target through Color arithmetic, so each swap fades
            // in over the next frames.
            colourCurrent += (colourTarget - colourCurrent) * (Time.deltaTime * 3);
            updateColour();
        }
        else
        {
            if (alive == true)
            {
                // The cake's parent is now the player, so this target is local to the player.
                posTarget = new Vector3(0, -.197f, .564f);

                munchCounter += Time.deltaTime * 25;
                if (munchCounter >= 8)
                {
                    munchCounter = 0;

                    (GetComponent(typeof(soundControl)) as soundControl).playDist();

                    Vector3 tempPos = transform.position;
                    // Ceil of Random.value*100 gives 0 to 100. After subtracting 50 and scaling by
                    // 0.03, the text lands within ±1.5 units of the cake on x and z.
                    tempPos.x += (Mathf.Ceil(UnityEngine.Random.value * 100) - 50) * .03f;
                    tempPos.z += (Mathf.Ceil(UnityEngine.Random.value * 100) - 50) * .03f;

                    (GameObject.FindWithTag("GameController").GetComponent(typeof(levelControl)) as levelControl).createText("MUNCH", tempPos.x, tempPos.z, 0, 1.5f, 22, "middle", 15, "blue", 0);
                }

                transform.localPosition += (posTarget - transform.localPosition) * (Time.deltaTime * 6);
                // Scale shrinks by 0.9*deltaTime of itself per frame. From 1 it falls below 0.25
                // after about 1.5 s, since ln 4 / 0.9 ≈ 1.54.
                transform.localScale += (Vector3.zero - transform.localScale) * (Time.deltaTime * .9f);

                if (transform.localScale.x < .25f)
                {
                    meshHolder.renderer.enabled = false;

                    // Clearing alive ends the eating phase, so finishEating is called once. The
                    // player reference it uses was stored by consume.
                    alive = false;

                    (transform.Find("munchBubbles").GetComponent(typeof(ParticleEmitter)) as ParticleEmitter).emit = false;
                    (player.GetComponent(typeof(frenzyControl)) as frenzyControl).finishEating();
                }
            }
        }
    }

    public void consume()
    {
        // consumed makes repeat calls do nothing.
        if (consumed == false)
        {
            consumed = true;

            player = GameObject.FindWithTag("Player");           
            transform.parent = player.transform;
            (cakeWave.GetComponent(typeof(ParticleEmitter)) as ParticleEmitter).emit = false;

            (transform.Find("munchBubbles").GetComponent(typeof(ParticleEmitter)) as ParticleEmitter).emit = true;

            meshHolder.audio.Play();
        }
    }

    private void updateColour()
    {
        cakeWave.renderer.material.SetColor("_EmisColor", colourCurrent);
    }
}
