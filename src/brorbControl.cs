/*
 * Runs a growing blast. On creation it flashes the screen, then it grows and shakes the camera
 * through two timed phases. At the end it calls finishEvent(1) on levelControl and hides itself.
 * lifeCounter counts 25 per second and restarts at each phase change.
 */
using UnityEngine;
using System;

[System.Serializable]
public class brorbControl : MonoBehaviour
{
    private float lifeCounter;
    private int stateCurrent = 1;

    private GameObject lControl;
    private GameObject cam;

    private Vector3 growAmount;

    public brorbControl()
    {

    }

    public void Awake()
    {
        growAmount = new Vector3(12, 3, 12);
        lControl = GameObject.FindWithTag("GameController");
        (lControl.GetComponent(typeof(levelControl)) as levelControl).screenFlash(4);
        cam = GameObject.FindWithTag("MainCamera");
    }

    public void Update()
    {
        if (stateCurrent > 0)
        {
            // Shake strength grows with size. A scale x of 0 gives 4, and from 50 up it is capped
            // at 9.
            float amount = transform.localScale.x * .1f + 4;
            if (amount > 9) amount = 9;
            (cam.GetComponent(typeof(camControl)) as camControl).shake(amount);

            lifeCounter += Time.deltaTime * 25;
            transform.localScale += growAmount * Time.deltaTime;

            if (stateCurrent == 1)
            {
                // Phase 1 lasts 55 ticks (2.2 s) and ends with flash 5. Phase 2 lasts 35 ticks
                // (1.4 s).
                if (lifeCounter >= 55)
                {
                    (lControl.GetComponent(typeof(levelControl)) as levelControl).screenFlash(5);

                    lifeCounter = 0;
                    stateCurrent = 2;
                }
            }

            if (stateCurrent == 2)
            {
                if (lifeCounter >= 35)
                {
                    (lControl.GetComponent(typeof(levelControl)) as levelControl).finishEvent(1);

                    lifeCounter = 0;
                    // State 0 stops all growth, shaking and timers, so finishEvent runs once.
                    stateCurrent = 0;
                    renderer.enabled = false;
                }
            }
        }
    }
}
