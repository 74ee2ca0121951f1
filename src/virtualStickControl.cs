/// <summary>
/// Drives the on-screen stick, which hangs from the main camera and grows in when spawned. It also
/// animates a nub, a direction flare and a scrolling mesh texture. updatePosition is the input
/// path: it sets targets for nub position, flare aim and size, and scroll speed. FixedUpdate and
/// Update then ease toward those targets. kill sets the scale target to 0, and updateScale shrinks
/// the stick until it asks mainControl to destroy it.
/// </summary>
[System.Serializable]
public class virtualStickControl : UnityEngine.MonoBehaviour
{
    float scaleDefault ;
    
    float scaleSpeed ;
    
    float scale ;
    
    float scaleTarget ;
    
    UnityEngine.Transform nub ;
    
    UnityEngine.Transform flare ;
    
    UnityEngine.Transform meshHolder ;
    
    UnityEngine.Vector3 nubPosTarget ;
    
    float scrollSpeedTarget ;
    
    float scrollSpeed ;
    
    float scroll ;
    
    UnityEngine.Vector2 texScale ;
    
    float animSpeed ;
    
    float frameCounter ;
    
    int frame ;
    
    UnityEngine.Vector3 flareLook ;
    
    UnityEngine.Vector3 flareLookTarget ;
    
    float flareScale ;
    
    float flareScaleTarget ;
    
    bool functional ;
    
    public virtualStickControl()
    {
        // scale starts at 0 and scaleTarget at 1, so each new stick grows in; the transform's size
        // is scale times 4.
        this.scaleDefault = 4;
        this.scaleTarget = 1;
        this.animSpeed = 35;
    }

    public virtual void Awake()
    {
        this.nub = this.transform.Find("BONE Nub");
        this.flare = this.transform.Find("flare");
        this.meshHolder = this.transform.Find("MESH_virtualStick");
        this.name = "virtualStick";
        UnityEngine.GameObject main = UnityEngine.GameObject.FindWithTag("Main");
        // updateScale applies this step once per Update call with no deltaTime, so growth speed is
        // per frame.
        this.scaleSpeed = (0.055f * main.GetComponent<mainControl>().counterMult);
        var zMult = main.GetComponent<mainControl>().zoomMult;
        var aMult = main.GetComponent<mainControl>().aspectMult;
        this.transform.parent = UnityEngine.GameObject.FindWithTag("MainCamera").transform;
        // With both multipliers at 1 this gives (-4.65, -3.675, 3.5) in camera space, left of and
        // below the centre.
        this.transform.localPosition = new UnityEngine.Vector3(((4.65f * aMult) * -zMult), (3.675f * -zMult), 3.5f);
        this.texScale = new UnityEngine.Vector2(1, 1);
        // A quarter per cell: the flare sheet is read as 4 columns by 4 rows, the 16 frames Update
        // cycles through.
        this.texScale.x = 0.25f;
        this.texScale.y = 0.25f;
        this.drawframe();
        this.updateScale();
    }

    public virtual void Start()
    {
        this.updatePosition(UnityEngine.Vector3.zero, 0, false);
    }

    public virtual void Update()
    {
        // About 35 flare frames per second; subtracting 1 keeps the remainder, but only one frame
        // advances per Update.
        this.frameCounter = (this.frameCounter + ((UnityEngine.Time.deltaTime * this.animSpeed)));
        if ((this.frameCounter >= 1))
        {
            this.frameCounter--;
            this.frame++;
            if ((this.frame == 16))
            {
                this.frame = 0;
            }

            this.drawframe();
        }

        if ((this.scale != this.scaleTarget))
        {
            this.updateScale();
        }

        this.updateScroll();
    }

    public virtual void FixedUpdate()
    {
        if ((!(this.functional)))
        {
            // At rest the nub target is rebuilt from the stick's own position each step, since the
            // stick moves with the camera.
            this.nubPosTarget = this.transform.position;
            this.nubPosTarget.y=(this.nubPosTarget.y + 1.5f);
        }

        // Each step closes a fraction deltaTime × 12.5 of the gap; at a 0.02 s step that is a
        // quarter.
        this.nub.transform.position = (this.nub.transform.position + ((this.nubPosTarget - this.nub.transform.position)*((UnityEngine.Time.deltaTime * 12.5f))));
        this.flareLook = (this.flareLook + ((this.flareLookTarget - this.flareLook)*((UnityEngine.Time.deltaTime * 12.5f))));
        if ((this.flare.transform.position != this.flareLook))
        {
            this.flare.LookAt(this.flareLook);
        }

        this.flareScale = (this.flareScale + ((this.flareScaleTarget - this.flareScale)*((UnityEngine.Time.deltaTime * 7.5f))));
        // Only the z scale follows input: a full deflection of 1 stretches the flare to 2.85.
        var s = (this.flareScale * 2.85f);
        UnityEngine.Vector3 flareSize = this.flare.transform.localScale;
        flareSize.z = s;
        this.flare.transform.localScale = flareSize;
    }

    void newScrollSpeed( float sP )
    {
        if ((sP <= 0.15f))
        {
            // The floor keeps the texture scrolling slowly even when the stick is idle.
            sP = 0.15f;
        }

        this.scrollSpeedTarget = sP;
    }

    void updateScroll()
    {
        this.scrollSpeed = (this.scrollSpeed + ((this.scrollSpeedTarget - this.scrollSpeed)*((UnityEngine.Time.deltaTime * 4.5f))));
        this.scroll = (this.scroll + ((this.scrollSpeed * UnityEngine.Time.deltaTime)));
        if ((this.scroll >= 1))
        {
            // Wrapping keeps the offset in [0, 1); at a speed of 0.75 one cycle takes about 1.33
            // s.
            this.scroll--;
        }

        this.meshHolder.renderer.material.SetTextureOffset("_MainTex", new UnityEngine.Vector2(this.scroll, 0));
    }

    public virtual void updatePosition( UnityEngine.Vector3 nOffset ,  float sC ,  bool f )
    {
        if ((!((this.functional == f))))
        {
            this.functional = f;
        }

        this.nubPosTarget = (this.transform.position + nOffset);
        // The flare aims 0.75 above the offset point, copied before the nub's 1.5 lift below;
        // swapping the order would aim it 2.25 up.
        this.flareLookTarget = this.nubPosTarget;
        this.flareLookTarget.y=(this.flareLookTarget.y + 0.75f);
        this.flareScaleTarget = sC;
        this.newScrollSpeed((sC * 0.75f));
        this.nubPosTarget.y=(this.nubPosTarget.y + 1.5f);
    }

    void updateScale()
    {
        if ((this.scale < this.scaleTarget))
        {
            this.scale = (this.scale + this.scaleSpeed);
            if ((this.scale >= this.scaleTarget))
            {
                this.scale = this.scaleTarget;
            }

        }

        if ((this.scale > this.scaleTarget))
        {
            this.scale = (this.scale - this.scaleSpeed);
            if ((this.scale <= this.scaleTarget))
            {
                this.scale = this.scaleTarget;
                // Only shrinking to the target destroys; after the clamp scale equals the target,
                // so Update stops calling this and destroyObj runs once.
                UnityEngine.GameObject.FindWithTag("Main").GetComponent<mainControl>().destroyObj(this.gameObject);
            }

        }

        var s = (this.scale * this.scaleDefault);
        this.transform.localScale = new UnityEngine.Vector3(s, s, s);
    }

    void drawframe()
    {
        UnityEngine.Vector2 texOffset = default(UnityEngine.Vector2);
        // Frame 6 is column 2, row 1, giving offset (0.5, -0.5); rows step downward from -0.25 for
        // frame 0.
        texOffset.x = (UnityEngine.Mathf.Floor((this.frame % 4)) * this.texScale.x);
        texOffset.y = ((UnityEngine.Mathf.Floor((this.frame / 4)) * -this.texScale.y) - this.texScale.y);
        this.flare.renderer.material.SetTextureOffset("_MainTex", texOffset);
    }

    public virtual void kill()
    {
        this.scaleTarget = 0;
    }
}
