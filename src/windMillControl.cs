/// <summary>
/// Spins a windmill mesh about its local z axis at rotDir × rotSpeed degrees per second. setType
/// can mirror it and picks its speed and texture by zone and frenzy.
/// </summary>
[System.Serializable]
public class windMillControl : UnityEngine.MonoBehaviour
{
    int rotDir ;
    
    float rotSpeed = 20;
    
    UnityEngine.Transform windMillMesh ;
    
    public UnityEngine.Texture texCastle ;
    
    public UnityEngine.Texture texTwilight ;
    
    public UnityEngine.Texture texDark ;
    
    public windMillControl()
    {
        this.rotDir = 1;
    }

    public virtual void Awake()
    {
        this.windMillMesh = this.transform.Find("MESH_windmill");
        UnityEngine.Vector3 angles = this.transform.localEulerAngles;
        angles.x = 270;
        this.transform.localEulerAngles = angles;
        var size = 4.8f;
        this.transform.localScale = new UnityEngine.Vector3(size, size, size);
    }

    public virtual void Update()
    {
        // Time-scaled, so the default 20 °/s makes a full turn in 18 s.
        var rot = (this.transform.localEulerAngles.z + ((this.rotDir * this.rotSpeed) * UnityEngine.Time.deltaTime));
        UnityEngine.Vector3 angles = this.transform.localEulerAngles;
        angles.z = rot;
        this.transform.localEulerAngles = angles;
    }

    public virtual void setType( int com ,  int zone ,  int frenzy )
    {
        // com 1 gives a mirrored mill: turned 45° further, spinning the other way, with x scale
        // -4.8 if the size set in Awake is unchanged.
        if ((com == 1))
        {
            var rot = (this.transform.localEulerAngles.z + 45);
            UnityEngine.Vector3 angles = this.transform.localEulerAngles;
            angles.z = rot;
            this.transform.localEulerAngles = angles;
            this.rotDir = -1;
            var s = (this.transform.localScale.x * -1);
            UnityEngine.Vector3 size = this.transform.localScale;
            size.x = s;
            this.transform.localScale = size;
        }

        if ((zone == 3))
        {
            this.rotSpeed = 25;
            this.windMillMesh.renderer.material.mainTexture = this.texCastle;
        }

        // Zones other than 3 and 4 keep 20 °/s and the material's own texture.
        if ((zone == 4))
        {
            this.rotSpeed = 31.5f;
            this.windMillMesh.renderer.material.mainTexture = this.texTwilight;
        }

        // Checked last, so frenzy replaces the zone texture but keeps the zone's speed.
        if ((frenzy > 0))
        {
            this.windMillMesh.renderer.material.mainTexture = this.texDark;
        }

    }
}
