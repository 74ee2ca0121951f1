/*
 * Turns on the cake's bubble spray when makeBubbles is called and turns it off after 6 ticks at 25
 * per second (0.24 s).
 */
using UnityEngine;
using System;

[System.Serializable]
public class cakeFullControl : MonoBehaviour
{
    private Transform bubbleSpray;
    private float sprayCounter;

    public cakeFullControl()
    {
    }

    public void Awake()
    {
        bubbleSpray = transform.Find("cakeFullBubbles");
    }

    public void Update()
    {
        if (sprayCounter > 0)
        {
            sprayCounter -= Time.deltaTime * 25;

            if (sprayCounter <= 0)
            {
                sprayCounter = 0;
                (bubbleSpray.GetComponent(typeof(ParticleEmitter)) as ParticleEmitter).emit = false;
            }
        }
    }

    private void makeBubbles()
    {
        (bubbleSpray.GetComponent(typeof(ParticleEmitter)) as ParticleEmitter).emit = true;
        sprayCounter = 6;
    }
}
