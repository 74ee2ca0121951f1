using UnityEngine;
#pragma warning disable 109

[System.Serializable]
public class mergeMesh : MonoBehaviour
{
    public int id;
    public Texture tex2;
    public Texture tex3;
    public Texture tex4;

    // custom public functions
    public virtual void darken()
    {
        this.renderer.material.mainTexture = this.tex2;
    }

    // base functions
    public virtual void Main()
    {
    }
} // class mergeMesh
