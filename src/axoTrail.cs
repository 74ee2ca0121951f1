/*
 * Animates the trail texture as a 5 by 5 sprite sheet, stepping through 16 frames at 12 frames per
 * second by moving the material's texture offset.
 */
using UnityEngine;
using System;

[System.Serializable]
public class axoTrail : MonoBehaviour
{
    private float frameCounter;
    private float animSpeed = 12;
    private int frame;
    private int frameLimit = 16;
    private float shiftMultX;
    private float shiftMultY;
    private int rowX = 5;
    private int rowY = 5;

    public axoTrail()
    {

    }

    public void Awake()
    {
        shiftMultX = 1f / rowX;
        shiftMultY = 1f / rowY;
        (GetComponent(typeof(TrailRenderer)) as TrailRenderer).material.SetTextureScale("_MainTex", new Vector2(-0.2f, 0.2f));
    }

    public void Update()
    {
        frameCounter += Time.deltaTime * animSpeed;
        if (frameCounter >= 1)
        {
            // Subtracting 1 instead of zeroing keeps the leftover time, so the frame rate holds
            // when frames run long.
            frameCounter--;
            frame++;
            if (frame == frameLimit) frame = 0;
            drawFrame();
        }
    }

    private void drawFrame()
    {
        Vector2 offset;
        offset = new Vector2();

        // Integer division picks the row. Frame 7 gives x = (7 % 5) * 0.2 = 0.4 and y = (7 / 5) *
        // -0.2 = -0.2.
        offset.x = ((float)frame % rowX) * shiftMultX;
        offset.y = (frame / rowX) * (-shiftMultY);

        (GetComponent(typeof(TrailRenderer)) as TrailRenderer).material.SetTextureOffset("_MainTex", offset);
    }
}
