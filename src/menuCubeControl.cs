/*
 * Drives a menu cube. Each frame it scrolls the texture offset of five materials diagonally and
 * eases the cube's rotation toward a target that setSide picks. setSide maps a side number to a
 * fixed rotation. It also swaps material 2 between two textures, which Update then scrolls along
 * with the rest.
 */
using UnityEngine;
#pragma warning disable 109

[System.Serializable]
public class menuCubeControl : MonoBehaviour
{
    float scrollCurrent;
    float scrollSpeed;
    Quaternion rotTarget;
    public Texture texGarden;
    public Texture texRace;
    /// <summary>
    /// 0 while material 2 shows texGarden and 1 while it shows texRace; setSide swaps the texture
    /// only when the side needs the other one.
    /// </summary>
    int texCurrent;

    public menuCubeControl()
    {
        scrollSpeed = 0.125f;
    }

    // base functions
    public virtual void Awake()
    {
    }

    public virtual void Update()
    {
        // The offset wraps back into 0–1, so at 0.125 per second one full scroll takes 8 seconds.
        scrollCurrent += Time.deltaTime * scrollSpeed;
        if (scrollCurrent >= 1)
        {
            scrollCurrent -= 1;
        }
        Vector2 v = new Vector2(scrollCurrent, scrollCurrent);
        {
            int i = 0;
            // Indexes materials 0 to 4, so the renderer needs at least five materials.
            while (i < 5)
            {
                this.renderer.materials[i].SetTextureOffset("_MainTex", v);
                i++;
            }
        }
        // Each frame the cube moves a fraction deltaTime*4 of the remaining turn, so the rotation
        // slows as it nears the target.
        this.transform.rotation = Quaternion.Slerp(this.transform.rotation, this.rotTarget, Time.deltaTime * 4);
    }

    public virtual void setSide(int com, bool forceTo)
    {
        if (com == 0)
        {
            this.rotTarget = new Quaternion(0, 0.7f, 0.7f, 0);
        }
        if (com == 1 || com == 5)
        {
            this.rotTarget = new Quaternion(0, 0, -1, 0);
            // Side 5 uses side 1's rotation but switches material 2 to texRace at 4x4 tiling; side
            // 0 leaves the texture as it is.
            if (com == 5 && this.texCurrent == 0)
            {
                this.texCurrent = 1;
                this.renderer.materials[2].mainTexture = this.texRace;
                this.renderer.materials[2].SetTextureScale("_MainTex", new Vector2(4, 4));
            }
        }
        if (com == 2)
        {
            this.rotTarget = new Quaternion(0, 0, -0.7f, 0.7f);
        }
        if (com == 3)
        {
            this.rotTarget = new Quaternion(0, 0, 0, 1);
        }
        if (com == 4)
        {
            this.rotTarget = new Quaternion(0, 0, 0.7f, 0.7f);
        }
        // Sides 1 to 4 put texGarden back at 3x3 tiling, but only if texRace was showing.
        if (((com > 0) && (com < 5)) && this.texCurrent == 1)
        {
            this.texCurrent = 0;
            this.renderer.materials[2].mainTexture = this.texGarden;
            this.renderer.materials[2].SetTextureScale("_MainTex", new Vector2(3, 3));
        }
        if (forceTo)
        {
            this.transform.rotation = this.rotTarget;
        }
    }

    public virtual void Main()
    {
    }
} // class menuCubeControl
