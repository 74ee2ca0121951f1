/*
 * Shows the lives counter as a sprite cut from a texture sheet of two columns and three rows, set
 * up either as an in-game HUD attached to the main camera or as a static menu icon. setType must
 * run first, because it fills in texScale and the menu flag. After that, updateLives picks the
 * sheet cell, and kill lets Update shrink the counter to nothing.
 */
using System;
using UnityEngine;

[System.Serializable]
public class livesControl : UnityEngine.MonoBehaviour
{
    private UnityEngine.Transform livesCounter;
    private UnityEngine.Vector2 texScale;
    private float scale;
    private float scaleTarget = 1.0f;
    private float scaleSpeed = 0.1f;
    private float scaleDefault = 4.0f;
    private bool isMenu;

    public virtual void Awake()
    {
        this.livesCounter = this.transform.Find("livesCounter");
    }

    /// <summary>
    /// Mode 0 sizes each cell as half the sheet wide and a third high, with scaleSpeed scaled by
    /// counterMult.
    /// </summary>
    public virtual void setType(int com)
    {
        if (com == 0)
        {
            UnityEngine.GameObject game = UnityEngine.GameObject.FindWithTag("Main");
            this.scaleSpeed = 0.07f * ((mainControl) game.GetComponent(typeof (mainControl))).counterMult;
            float zoomMult = ((mainControl) game.GetComponent(typeof (mainControl))).zoomMult;
            float aspectMult = ((mainControl) game.GetComponent(typeof (mainControl))).aspectMult;
            this.transform.parent = UnityEngine.GameObject.FindWithTag("MainCamera").transform;
            this.transform.localPosition = new UnityEngine.Vector3(1.2f * aspectMult * zoomMult, 5.425f * zoomMult, 3.75f);
            this.texScale = new UnityEngine.Vector2(1.0f, 1.0f);
            this.texScale.x = 0.5f;
            this.texScale.y = 0.33333333f;
            // Scale starts at 0 with target 1, so this first step begins a grow-in that Update
            // finishes.
            this.updateScale();
        }
        if (com == 1)
        {
            this.livesCounter.GetComponent<Renderer>().enabled = false;
            // Menu mode stops Update from changing the scale, so the fixed scale set below holds.
            this.isMenu = true;
            this.transform.localScale = new UnityEngine.Vector3(4.75f, 4.75f, 4.75f);
        }
    }

    /// <summary>
    /// The integer division l / 2 gives the row. For l = 3: x = 1 * 0.5 = 0.5 and y = -1 * 0.333 -
    /// 0.333 = -0.667.
    /// </summary>
    public virtual void updateLives(int l)
    {
        UnityEngine.Vector2 pos = new UnityEngine.Vector2();
        pos.x = Mathf.Floor(l % 2) * this.texScale.x;
        pos.y = (Mathf.Floor(l / 2) * -this.texScale.y) - this.texScale.y;
        this.livesCounter.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", pos);
    }

    public virtual void kill()
    {
        this.scaleTarget = 0.0f;
    }

    public virtual void Update()
    {
        // Steps by a fixed amount per frame, not per second.
        if ((this.scale != this.scaleTarget) && !this.isMenu)
        {
            this.updateScale();
        }
    }

    /// <summary>
    /// When the scale reaches its target from above, the counter and icon renderers are hidden, so
    /// after kill the counter vanishes.
    /// </summary>
    private void updateScale()
    {
        if (this.scale < this.scaleTarget)
        {
            this.scale += this.scaleSpeed;
            if (this.scale >= this.scaleTarget)
            {
                this.scale = this.scaleTarget;
            }
        }
        if (this.scale > this.scaleTarget)
        {
            this.scale -= this.scaleSpeed;
            if (this.scale <= this.scaleTarget)
            {
                this.scale = this.scaleTarget;
                this.livesCounter.GetComponent<Renderer>().enabled = false;
                this.transform.Find("livesIcon").GetComponent<Renderer>().enabled = false;
            }
        }
        float newScale = this.scaleDefault * this.scale;
        // Only x and z are scaled; y stays 1.
        this.transform.localScale = new UnityEngine.Vector3(newScale, 1, newScale);
    }

    public virtual void Main()
    {
    }
}
