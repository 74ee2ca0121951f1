/*
 * Holds a bubble on the player at a fixed height of 1.35. It grows from nothing to a scale of 1.42
 * and eases its idle animation speed back toward 1 after setSpeed bumps it.
 */
using UnityEngine;
using System;

[System.Serializable]
public class bubbleControl : MonoBehaviour
{
    private GameObject player;
    private Vector3 scaleCurrent;
    private Vector3 scaleTarget;
    private float bubbleScale = 1.42f;
    private float introCounter;

    private Transform animHolder;

    private float animSpeedTarget = 1;
    private float animSpeed = 1;

    public bubbleControl()
    {

    }

    public void Awake()
    {
        name = "OBJ_bubble";
    }

    public void Start()
    {
        scaleTarget = new Vector3(bubbleScale, bubbleScale, bubbleScale);
        scaleCurrent = Vector3.zero;
        transform.localScale = scaleCurrent;
        player = GameObject.FindWithTag("Player");

        animHolder = transform.Find("exitBubble");

        // The start sound plays only when mainControl reports sceneType 0.
        if ((GameObject.FindWithTag("Main").GetComponent(typeof(mainControl)) as mainControl).sceneType == 0)
        {
            if (audio != null) audio.Play();
        }
    }

    private void updateScale()
    {
        // Each frame closes deltaTime*4.5 of the gap, so growth is fast at first and slows near
        // full size.
        scaleCurrent += (scaleTarget - scaleCurrent) * (Time.deltaTime * 4.5f);

        transform.localScale = scaleCurrent;
    }

    public void Update()
    {
        Vector3 tempV = player.transform.position;
        tempV.y = 1.35f;
        transform.position = tempV;
        updateScale();

        animSpeed += (animSpeedTarget - animSpeed) * (Time.deltaTime * 5);
        animHolder.animation["idle"].speed = animSpeed;
    }

    public void setSpeed (float newAnimSpeed)
    {
        // This sets the current speed, not the target, to twice the given value. Update then
        // decays it back to 1, so each call is a short burst.
        animSpeed = newAnimSpeed * 2;
    }
}
