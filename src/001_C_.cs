[System.Serializable]
public class triggerControl : UnityEngine.MonoBehaviour
{
    public int id ;
    
    public int type ;
    
    public bool functional ;
    
    public triggerControl()
    {
        this.functional = true;
    }

    public virtual void setType( int t ,  int link )
    {
        this.type = t;
        this.id = link;
        if ((this.type == 1))
        {
            this.transform.localScale = new UnityEngine.Vector3(1, 1, 3);
        }

        if ((this.type == 3))
        {
            this.transform.localEulerAngles = new UnityEngine.Vector3(270, 180, 0);
        }

    }

    public virtual void setRace( int ev ,  int q )
    {
        this.id = q;
        this.type = 2;
        var rot = UnityEngine.Mathf.Floor((ev / 2f ))*45;
        this.transform.localEulerAngles = new UnityEngine.Vector3(270, 180, rot);
        this.transform.localScale = new UnityEngine.Vector3(5.6f, 1, 1);
    }
}

[System.Serializable]
public class trueEndControl : UnityEngine.MonoBehaviour
{
    public trueEndControl()
    {
    }

    public virtual void Update()
    {
    }
}

[System.Serializable]
public class tweetAnimControl : UnityEngine.MonoBehaviour
{
    public bool hopping ;
    
    public bool shotReady ;
    
    public bool chirping ;
    
    public bool alive ;
    
    public tweetAnimControl()
    {
        this.alive = true;
    }

    public virtual void hopEvent( int com )
    {
        if ((com == 0))
        {
            this.hopping = true;
            this.chirping = false;
            if (this.alive)
            {
                this.GetComponent<soundControl>().playDist();
            }

        }

        if ((com == 1))
        {
            this.hopping = false;
        }

        if ((com == 2))
        {
            this.shotReady = true;
        }

    }

    public virtual void chirpEvent( int com )
    {
        if ((com == 0))
        {
            this.chirping = true;
        }

        if ((com == 1))
        {
            this.chirping = false;
        }

    }
}

[System.Serializable]
public class tweetControl : UnityEngine.MonoBehaviour
{
    System.Int32 dir ;
    
    int hopLimit ;
    
    int hopCurrent ;
    
    float hopCounter ;
    
    int hopTotal ;
    
    float lifeCounter ;
    
    int waitLimit ;
    
    bool moving ;
    
    bool hopping ;
    
    UnityEngine.Transform animHolder ;
    
    UnityEngine.Transform meshHolder ;
    
    UnityEngine.Vector3 posTarget ;
    
    UnityEngine.Vector3 posInitial ;
    
    UnityEngine.Quaternion rotTarget ;
    
    bool chirping ;
    
    int shotCounter ;
    
    int shotLimit ;
    
    int shotForce ;
    
    bool playerExists ;
    
    UnityEngine.GameObject player ;
    
    public bool alive ;
    
    int zone ;
    
    UnityEngine.Vector3 scaleTarget ;
    
    float scaleCounter ;
    
    public UnityEngine.GameObject hairBallObj ;
    
    public tweetControl()
    {
        this.dir = 1;
        this.waitLimit = 100;
        this.shotForce = 3;
        this.alive = true;
        this.scaleCounter = 25;
    }

    public virtual void Awake()
    {
        var hm = this;
        this.animHolder = this.transform.Find("tweet");
        this.meshHolder = this.transform.Find("tweet/MESH_tweet");
        hm.setWaitLimit
        ();
        hm.setShotLimit
        ();
        this.scaleTarget = new UnityEngine.Vector3(1.95f, 1.95f, 1.95f);
        this.animHolder.animation["hop"].speed = 1;
        this.rotTarget = new UnityEngine.Quaternion(0, -0.7f, -0.7f, 0);
    }

    public virtual void setType( int com ,  int id ,  int z ,  int frenzy )
    {
        if ((frenzy > 0))
        {
            this.collider.isTrigger = true;
        }

        this.zone = z;
        if ((id == 0))
        {
            this.dir = 1;
            this.rotTarget = new UnityEngine.Quaternion(-0.4f, -0.6f, -0.6f, -0.4f);
        }

        else
        {
            this.dir = -1;
            var newX = (this.transform.position.x + 0.625f);
            UnityEngine.Vector3 pos = this.transform.position;
            pos.x = newX;
            this.transform.position = pos;
            this.rotTarget = new UnityEngine.Quaternion(-0.4f, 0.6f, 0.6f, -0.4f);
        }

        this.transform.rotation = this.rotTarget;
        this.hopTotal = ((com + 1) * 2);
        this.posTarget = this.transform.position;
        this.posInitial = this.transform.position;
    }

    public virtual void Update()
    {
        var hm = this;
        if ((this.alive && !((this.scaleCounter >= 25))))
        {
            this.scaleCounter = (this.scaleCounter + ((UnityEngine.Time.deltaTime * 25)));
            this.transform.localScale = (this.transform.localScale + ((this.scaleTarget - this.transform.localScale)*((UnityEngine.Time.deltaTime * 6.5f))));
            if ((this.scaleCounter >= 25))
            {
                this.transform.localScale = this.scaleTarget;
            }

        }

        if ((!(this.moving)))
        {
            this.lifeCounter = (this.lifeCounter + ((UnityEngine.Time.deltaTime * 25)));
            if ((this.lifeCounter >= this.waitLimit))
            {
                this.animHolder.animation.CrossFade("hop", 0.15f);
                hm.setHopLimit
                ();
                this.moving = true;
                this.lifeCounter = 0;
            }

            if (this.animHolder.GetComponent<tweetAnimControl>().chirping)
            {
                if ((!(this.chirping)))
                {
                    this.chirping = true;
                    hm.changeFace
                        (1);
                }

            }

            else
            {
                if (this.chirping)
                {
                    this.chirping = false;
                    hm.changeFace
                        (0);
                }

            }

        }

        else
        {
            if (this.animHolder.GetComponent<tweetAnimControl>().hopping)
            {
                if ((!(this.hopping)))
                {
                    this.hopping = true;
                    hm.changeFace
                        (3);
                    UnityEngine.Vector3 startPos = this.transform.position;
                    startPos.x = this.posTarget.x;
                    this.transform.position = startPos;
                    this.posTarget.x = (this.posTarget.x + (1.25f * this.dir));
                }

                UnityEngine.Vector3 movePos = this.transform.position;
                movePos.x = (this.transform.position.x + ((UnityEngine.Time.deltaTime * 3) * this.dir));
                this.transform.position = movePos;
                if ((this.dir == 1))
                {
                    if ((this.transform.position.x >= this.posTarget.x))
                    {
                        UnityEngine.Vector3 clampPos = this.transform.position;
                        clampPos.x = this.posTarget.x;
                        this.transform.position = clampPos;
                    }

                }

                else
                {
                    if ((this.transform.position.x <= this.posTarget.x))
                    {
                        UnityEngine.Vector3 clampPos = this.transform.position;
                        clampPos.x = this.posTarget.x;
                        this.transform.position = clampPos;
                    }

                }

                if (this.animHolder.GetComponent<tweetAnimControl>().shotReady)
                {
                    this.animHolder.GetComponent<tweetAnimControl>().shotReady = false;
                    if ((this.playerExists))
                    {
                        var dist = UnityEngine.Vector3.Distance(this.player.transform.position, this.transform.position);
                        if ((dist < 20))
                        {
                            this.shotCounter++;
                        }

                    }

                    if ((this.shotCounter == this.shotLimit))
                    {
                        this.shotCounter = 0;
                        hm.setShotLimit
                        ();
                        if ((this.alive))
                        {
                            this.GetComponent<soundControl>().playDist();
                            UnityEngine.Vector3 pos2 = this.transform.position+(this.transform.forward*1.2f)+(this.transform.up*1.75f);
                            pos2.y=1.5f;
                            UnityEngine.Quaternion spawnRot = new UnityEngine.Quaternion(0, 0, 0, 0);
                            UnityEngine.GameObject hbObj = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.hairBallObj, pos2, spawnRot);
                            hbObj.GetComponent<hairBallControl>().launch(this.transform.forward, this.shotForce, this.playerExists, 1);
                        }

                    }

                }

            }

            else
            {
                if ((this.hopping))
                {
                    this.hopping = false;
                    this.hopLimit--;
                    hm.changeFace
                        (0);
                    this.hopCurrent = (this.hopCurrent + this.dir);
                    if ((this.dir == 1))
                    {
                        if ((this.hopCurrent == this.hopTotal))
                        {
                            this.dir = -1;
                            this.rotTarget = new UnityEngine.Quaternion(-0.4f, 0.6f, 0.6f, -0.4f);
                        }

                    }

                    else
                    {
                        if ((this.hopCurrent == -this.hopTotal))
                        {
                            this.dir = 1;
                            this.rotTarget = new UnityEngine.Quaternion(-0.4f, -0.6f, -0.6f, -0.4f);
                        }

                    }

                    if ((this.hopLimit == 0))
                    {
                        this.moving = false;
                        this.animHolder.animation.CrossFade("tweetIdle", 0.2f);
                        hm.setWaitLimit
                        ();
                    }

                }

            }
 
        }

        this.transform.rotation = UnityEngine.Quaternion.Slerp(this.transform.rotation, this.rotTarget, (UnityEngine.Time.deltaTime * 6.5f));
    }

    void changeFace( int com )
    {
        UnityEngine.Vector2 texOffset = new UnityEngine.Vector2(0, 0);
        texOffset.x = (com * 0.25f);
        this.meshHolder.renderer.material.SetTextureOffset("_MainTex", texOffset);
    }

    void setWaitLimit()
    {
        this.waitLimit = (int)(UnityEngine.Mathf.Ceil((UnityEngine.Random.value * 40)) + 80);
    }

    void setHopLimit()
    {
        this.hopLimit = (int)(UnityEngine.Mathf.Ceil((UnityEngine.Random.value * 3)) + 2);
    }

    void setShotLimit()
    {
        this.shotLimit = (int)(UnityEngine.Mathf.Ceil((UnityEngine.Random.value * 2)) + 3);
    }

    public virtual void kill( bool com )
    {
        if ((this.alive != com))
        {
            this.collider.enabled = com;
            this.meshHolder.renderer.enabled = com;
            this.alive = com;
            this.animHolder.GetComponent<tweetAnimControl>().alive = com;
            if ((this.alive))
            {
                this.transform.localScale = new UnityEngine.Vector3(0.1f, 0.1f, 0.1f);
                this.scaleCounter = 0;
            }

            else
            {
                this.playerExists = false;
            }

        }

    }

    public virtual void playerRespawn( int com )
    {
        if ((com == 0))
        {
            this.playerExists = true;
            this.player = UnityEngine.GameObject.FindWithTag("Player");
            this.kill(true);
        }

        else
        {
            this.playerExists = false;
            this.shotCounter = 0;
        }

    }
}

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
        this.scaleDefault = 4;
        this.scaleTarget = 1;
        this.animSpeed = 35;
    }

    public virtual void Awake()
    {
        var vs = this;
        this.nub = this.transform.Find("BONE Nub");
        this.flare = this.transform.Find("flare");
        this.meshHolder = this.transform.Find("MESH_virtualStick");
        this.name = "virtualStick";
        UnityEngine.GameObject main = UnityEngine.GameObject.FindWithTag("Main");
        this.scaleSpeed = (0.055f * main.GetComponent<mainControl>().counterMult);
        var zMult = main.GetComponent<mainControl>().zoomMult;
        var aMult = main.GetComponent<mainControl>().aspectMult;
        UnityEngine.Transform tParent = this.transform;
        tParent.parent = UnityEngine.GameObject.FindWithTag("MainCamera").transform;
        this.transform.localPosition = new UnityEngine.Vector3(((4.65f * aMult) * -zMult), (3.675f * -zMult), 3.5f);
        this.texScale = new UnityEngine.Vector2(1, 1);
        this.texScale.x = 0.25f;
        this.texScale.y = 0.25f;
        vs.drawframe
        ();
        vs.updateScale
        ();
    }

    public virtual void Start()
    {
        this.updatePosition(UnityEngine.Vector3.zero, 0, false);
    }

    public virtual void Update()
    {
        var vs = this;
        this.frameCounter = (this.frameCounter + ((UnityEngine.Time.deltaTime * this.animSpeed)));
        if ((this.frameCounter >= 1))
        {
            this.frameCounter--;
            this.frame++;
            if ((this.frame == 16))
            {
                this.frame = 0;
            }

            vs.drawframe
            ();
        }

        if ((this.scale != this.scaleTarget))
        {
            vs.updateScale
            ();
        }

        vs.updateScroll
        ();
    }

    public virtual void FixedUpdate()
    {
        if ((!(this.functional)))
        {
            this.nubPosTarget = this.transform.position;
            this.nubPosTarget.y=(this.nubPosTarget.y + 1.5f);
        }

        this.nub.transform.position = (this.nub.transform.position + ((this.nubPosTarget - this.nub.transform.position)*((UnityEngine.Time.deltaTime * 12.5f))));
        this.flareLook = (this.flareLook + ((this.flareLookTarget - this.flareLook)*((UnityEngine.Time.deltaTime * 12.5f))));
        if ((this.flare.transform.position != this.flareLook))
        {
            this.flare.LookAt(this.flareLook);
        }

        this.flareScale = (this.flareScale + ((this.flareScaleTarget - this.flareScale)*((UnityEngine.Time.deltaTime * 7.5f))));
        var s = (this.flareScale * 2.85f);
        UnityEngine.Vector3 flareSize = this.flare.transform.localScale;
        flareSize.z = s;
        this.flare.transform.localScale = flareSize;
    }

    void newScrollSpeed( float sP )
    {
        if ((sP <= 0.15f))
        {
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
            this.scroll--;
        }

        this.meshHolder.renderer.material.SetTextureOffset("_MainTex", new UnityEngine.Vector2(this.scroll, 0));
    }

    public virtual void updatePosition( UnityEngine.Vector3 nOffset ,  float sC ,  bool f )
    {
        var vs = this;
        if ((!((this.functional == f))))
        {
            this.functional = f;
        }

        this.nubPosTarget = (this.transform.position + nOffset);
        this.flareLookTarget = this.nubPosTarget;
        this.flareLookTarget.y=(this.flareLookTarget.y + 0.75f);
        this.flareScaleTarget = sC;
        vs.newScrollSpeed
            ((sC * 0.75f));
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
                UnityEngine.GameObject.FindWithTag("Main").GetComponent<mainControl>().destroyObj(this.gameObject);
            }

        }

        var s = (this.scale * this.scaleDefault);
        this.transform.localScale = new UnityEngine.Vector3(s, s, s);
    }

    void drawframe()
    {
        UnityEngine.Vector2 texOffset = default(UnityEngine.Vector2);
        texOffset.x = (UnityEngine.Mathf.Floor((this.frame % 4)) * this.texScale.x);
        texOffset.y = ((UnityEngine.Mathf.Floor((this.frame / 4)) * -this.texScale.y) - this.texScale.y);
        this.flare.renderer.material.SetTextureOffset("_MainTex", texOffset);
    }

    public virtual void kill()
    {
        this.scaleTarget = 0;
    }
}

[System.Serializable]
public class virtualStickHandler : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject virtualStickObj ;
    
    public float speedScale ;
    
    UnityEngine.GameObject vs ;
    
    bool stickReset ;
    
    public virtualStickHandler()
    {
        this.stickReset = true;
    }

    public virtual void startUp()
    {
        this.vs = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.virtualStickObj, UnityEngine.Vector3.zero, new UnityEngine.Quaternion(0, 0, 0, 0));
        this.resetStick();
    }

    public virtual void kill()
    {
        if (((bool)this.vs))
        {
            this.vs.GetComponent<virtualStickControl>().kill();
        }

    }

    public virtual UnityEngine.Vector3 touch( UnityEngine.Vector3 fingerPoint )
    {
        UnityEngine.Vector3 newOffset = UnityEngine.Vector3.zero;
        if (((bool)this.vs))
        {
            fingerPoint.y=this.vs.transform.position.y;
            var dist = UnityEngine.Vector3.Distance(fingerPoint, this.vs.transform.position);
            if (((dist < 3.2f) || (!(this.stickReset))))
            {
                this.stickReset = false;
                if ((dist > 1.75f))
                {
                    dist = 1.75f;
                }

                this.speedScale = (dist * 1.1f);
                if ((this.speedScale > 1))
                {
                    this.speedScale = 1;
                }

                var relAngle = (UnityEngine.Mathf.Atan2((fingerPoint.z - this.vs.transform.position.z), (fingerPoint.x - this.vs.transform.position.x))*57.29578f);
                var theta = (relAngle*0.01745329f);
                newOffset.x = (dist * UnityEngine.Mathf.Cos(theta));
                newOffset.z = (dist * UnityEngine.Mathf.Sin(theta));
                this.vs.GetComponent<virtualStickControl>().updatePosition(newOffset, this.speedScale, true);
            }

            else
            {
                this.resetStick();
            }

        }

        return newOffset;
    }

    public virtual void resetStick()
    {
        this.speedScale = 0;
        if (((bool)this.vs))
        {
            this.vs.GetComponent<virtualStickControl>().updatePosition(UnityEngine.Vector3.zero, 0, false);
        }

        this.stickReset = true;
    }
}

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
            texOffset.x = (this.cam.transform.position.x * -0.035f);
            texOffset.y = (this.cam.transform.position.z * -0.035f);
            this.meshHolder.renderer.material.SetTextureOffset("_MainTex", texOffset);
        }

    }
}

[System.Serializable]
public class windFlowerControl : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject windTubeObj ;
    
    UnityEngine.Transform flowerMesh ;
    
    float petalOffsetX ;
    
    public windFlowerControl()
    {
    }

    public virtual void Awake()
    {
        this.flowerMesh = this.transform.Find("windFlower/MESH_windFlower");
    }

    public virtual void setType( int evCurrent ,  float tileSize )
    {
        var dist = (tileSize * 0.41f);
        UnityEngine.Vector3 posOffset = UnityEngine.Vector3.zero;
        posOffset.y=0;
        if ((evCurrent == 0))
        {
            posOffset.z = (posOffset.z + dist);
        }

        if ((evCurrent == 1))
        {
            posOffset.x = (posOffset.x + dist);
            posOffset.z = (posOffset.z + dist);
        }

        if ((evCurrent == 2))
        {
            posOffset.x = (posOffset.x + dist);
        }

        if ((evCurrent == 3))
        {
            posOffset.x = (posOffset.x + dist);
            posOffset.z = (posOffset.z - dist);
        }

        if ((evCurrent == 4))
        {
            posOffset.z = (posOffset.z - dist);
        }

        if ((evCurrent == 5))
        {
            posOffset.x = (posOffset.x - dist);
            posOffset.z = (posOffset.z - dist);
        }

        if ((evCurrent == 6))
        {
            posOffset.x = (posOffset.x - dist);
        }

        if ((evCurrent == 7))
        {
            posOffset.x = (posOffset.x - dist);
            posOffset.z = (posOffset.z + dist);
        }

        this.transform.position = (this.transform.position + posOffset);
        var rot = (180 + (evCurrent * 45));
        UnityEngine.Vector3 angles = this.transform.localEulerAngles;
        angles.y = rot;
        this.transform.localEulerAngles = angles;
        UnityEngine.Object.Instantiate(this.windTubeObj, this.transform.position, this.transform.rotation);
    }

    public virtual void Update()
    {
        this.petalOffsetX = (this.petalOffsetX - (UnityEngine.Time.deltaTime * 3.85f));
        if ((this.petalOffsetX < 0))
        {
            this.petalOffsetX++;
        }

        UnityEngine.Vector2 texOffset = new UnityEngine.Vector2(this.petalOffsetX, 0);
        this.flowerMesh.renderer.materials[1].SetTextureOffset("_MainTex", texOffset);
    }
}

[System.Serializable]
public class windMillControl : UnityEngine.MonoBehaviour
{
    System.Int32 rotDir ;
    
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
        var rot = (this.transform.localEulerAngles.z + ((this.rotDir * this.rotSpeed) * UnityEngine.Time.deltaTime));
        UnityEngine.Vector3 angles = this.transform.localEulerAngles;
        angles.z = rot;
        this.transform.localEulerAngles = angles;
    }

    public virtual void setType( int com ,  int zone ,  int frenzy )
    {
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

        if ((zone == 4))
        {
            this.rotSpeed = 31.5f;
            this.windMillMesh.renderer.material.mainTexture = this.texTwilight;
        }

        if ((frenzy > 0))
        {
            this.windMillMesh.renderer.material.mainTexture = this.texDark;
        }

    }
}

[System.Serializable]
public class windTrailControl : UnityEngine.MonoBehaviour
{
    float lifeCounter ;
    
    System.Int32 stateCurrent ;
    
    float trailWidth ;
    
    float rotCurrent ;
    
    float rotSpeed ;
    
    public bool cutScene ;
    
    public windTrailControl()
    {
        this.trailWidth = 0.47f;
    }

    public virtual void Awake()
    {
        var m = this;
        m.updateWidth
        ();
    }

    public virtual void setDir( UnityEngine.Vector3 playerPos )
    {
        this.transform.LookAt(playerPos);
        this.rotCurrent = (UnityEngine.Mathf.Ceil((UnityEngine.Random.value * 80)) - 40);
        this.transform.Rotate(this.transform.up*this.rotCurrent);
        this.rotSpeed = (this.rotCurrent * -5.25f);
    }

    public virtual void Update()
    {
        var tailA = this;
        tailA.updateMove
        ();
        if ((this.stateCurrent == 0))
        {
            this.lifeCounter = (this.lifeCounter + ((UnityEngine.Time.deltaTime * 25)));
            if ((this.lifeCounter >= 10))
            {
                this.stateCurrent = 1;
                this.lifeCounter = 0;
            }

        }

        if ((this.stateCurrent == 1))
        {
            this.trailWidth = (this.trailWidth - (UnityEngine.Time.deltaTime * 1.35f));
            if ((this.trailWidth <= 0))
            {
                this.trailWidth = 0;
                UnityEngine.GameObject.FindWithTag("Main").GetComponent<mainControl>().destroyObj(this.gameObject);
            }

            else
            {
                tailA.updateWidth
                ();
            }

        }

    }

    void updateMove()
    {
        this.transform.position = (this.transform.position + ((this.transform.forward*UnityEngine.Time.deltaTime)*27f));
        this.transform.Rotate(this.transform.up*((this.rotSpeed * UnityEngine.Time.deltaTime)));
    }

    void updateWidth()
    {
        this.GetComponent<UnityEngine.TrailRenderer>().startWidth = this.trailWidth;
        this.GetComponent<UnityEngine.TrailRenderer>().endWidth = this.trailWidth;
    }
}
