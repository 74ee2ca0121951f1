/// <summary>
/// Animates a background plane. Type 0 follows the camera at height -7 and scrolls its texture
/// against camera movement. Type 1 slows its idle animation, swaps in waterMat and stays where it
/// was placed.
/// </summary>
[System.Serializable]
public class warpBGControl : UnityEngine.MonoBehaviour
{
    UnityEngine.GameObject cam ;
    
    UnityEngine.Transform meshHolder ;
    
    int type ;
    
    public UnityEngine.Material waterMat ;
    
    public warpBGControl()
    {
    }

    public virtual void Awake()
    {
        this.cam = UnityEngine.GameObject.FindWithTag("MainCamera");
        this.animation["idle"].speed = 0.5f;
        this.meshHolder = this.transform.Find("MESH_warpBG");
    }

    /// <summary>
    /// Needs meshHolder from Awake; any value other than 1 keeps the defaults.
    /// </summary>
    public virtual void setType( int com )
    {
        this.type = com;
        if ((com == 1))
        {
            this.animation["idle"].speed = 0.22f;
            this.meshHolder.renderer.material = this.waterMat;
        }

    }

    public virtual void FixedUpdate()
    {
        if ((this.type == 0))
        {
            this.transform.position = this.cam.transform.position;
            UnityEngine.Vector3 pos = this.transform.position;
            pos.y = -7;
            this.transform.position = pos;
            UnityEngine.Vector2 texOffset = default(UnityEngine.Vector2);
            // At camera x 100 the offset is -3.5, so the texture offset moves opposite to the
            // camera's x and z.
            texOffset.x = (this.cam.transform.position.x * -0.035f);
            texOffset.y = (this.cam.transform.position.z * -0.035f);
            this.meshHolder.renderer.material.SetTextureOffset("_MainTex", texOffset);
        }

    }
}
