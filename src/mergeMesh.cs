/*
 * Combines the meshes of matching tileSetup pieces into one mesh on this object and sets its
 * texture for a zone. mergeTiles gathers the pieces with the same id that allow merging. It bakes
 * each piece's world transform into the combined mesh, then strips the originals: colliding pieces
 * lose their renderer and the rest are destroyed.
 */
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

    public virtual void mergeTiles(int zone)
    {
        System.Collections.Generic.List<CombineInstance> combine = new System.Collections.Generic.List<CombineInstance>();
        foreach (tileSetup piece in FindObjectsOfType(typeof(tileSetup)))
        {
            if (piece.id != this.id || !piece.canMerge) continue;
            MeshFilter mf = (MeshFilter)piece.GetComponent(typeof(MeshFilter));
            if (mf)
            {
                CombineInstance ci = new CombineInstance();
                ci.mesh = mf.mesh;
                ci.transform = piece.transform.localToWorldMatrix;
                combine.Add(ci);
            }
            // a piece that collides stays, unseen; the rest goes at the end of the frame
            if (piece.collider) Destroy(piece.renderer);
            else Destroy(piece.gameObject);
        }
        Mesh merged = new Mesh();
        merged.CombineMeshes(combine.ToArray());
        ((MeshFilter)this.GetComponent(typeof(MeshFilter))).mesh = merged;
        // Zones 0 and 1 keep the current texture and zones 2 to 4 use tex2 to tex4; any other zone
        // falls outside the array and throws.
        Texture[] zoneTex = {null, null, this.tex2, this.tex3, this.tex4};
        if (zoneTex[zone]) this.renderer.material.mainTexture = zoneTex[zone];
    }

    // base functions
    public virtual void Main()
    {
    }
} // class mergeMesh
