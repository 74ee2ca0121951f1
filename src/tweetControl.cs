/// <summary>
/// An enemy that idles for a random time, then makes a random run of 1.25-unit hops along x,
/// patrolling between two turning points, and now and then spits a hair ball at a nearby player.
/// Update does not time hops itself: it acts on the rising and falling edges of the hopping,
/// chirping and shotReady flags of the tweetAnimControl on its "tweet" child. Awake needs that
/// child and its mesh, setType then fixes the start point and direction, and kill and playerRespawn
/// switch it off and on.
/// </summary>
[System.Serializable]
public class tweetControl : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// +1 or -1: the x direction of hops, and the amount added to hopCurrent after each one.
    /// </summary>
    int dir ;
    
    int hopLimit ;
    
    /// <summary>
    /// Hops from the start point, counted with sign; the tweet turns when this reaches hopTotal or
    /// -hopTotal.
    /// </summary>
    int hopCurrent ;
    
    float hopCounter ;
    
    int hopTotal ;
    
    float lifeCounter ;
    
    int waitLimit ;
    
    bool moving ;
    
    bool hopping ;
    
    UnityEngine.Transform animHolder ;
    
    UnityEngine.Transform meshHolder ;
    
    /// <summary>
    /// The x the current hop ends at; each hop start first snaps to the previous target, so hops
    /// cut short do not drift.
    /// </summary>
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
    
    /// <summary>
    /// Starting at 25 means no grow-in on spawn; kill(true) sets it to 0 to start one.
    /// </summary>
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
        // Both children must exist: every later step goes through animHolder or meshHolder.
        this.animHolder = this.transform.Find("tweet");
        this.meshHolder = this.transform.Find("tweet/MESH_tweet");
        this.setWaitLimit();
        this.setShotLimit();
        this.scaleTarget = new UnityEngine.Vector3(1.95f, 1.95f, 1.95f);
        this.animHolder.animation["hop"].speed = 1;
        this.rotTarget = new UnityEngine.Quaternion(0, -0.7f, -0.7f, 0);
    }

    /// <summary>
    /// id 0 starts facing +x; any other id starts facing -x, shifted 0.625 (half a hop) to the
    /// right. hopTotal = (com + 1) * 2, so com 1 allows 4 hops, 5 units, either way before turning.
    /// frenzy above 0 makes the collider a trigger.
    /// </summary>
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
        // Grow-in: the counter gains 25 a second, so it lasts one second, while the scale closes
        // 6.5 * deltaTime of its gap each frame and snaps to full size at the end.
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
            // waitLimit is 80 to 120 ticks of 1/25 second, so the idle lasts about 3.2 to 4.8
            // seconds.
            if ((this.lifeCounter >= this.waitLimit))
            {
                this.animHolder.animation.CrossFade("hop", 0.15f);
                this.setHopLimit();
                this.moving = true;
                this.lifeCounter = 0;
            }

            if (this.animHolder.GetComponent<tweetAnimControl>().chirping)
            {
                if ((!(this.chirping)))
                {
                    this.chirping = true;
                    this.changeFace(1);
                }

            }

            else
            {
                if (this.chirping)
                {
                    this.chirping = false;
                    this.changeFace(0);
                }

            }

        }

        else
        {
            if (this.animHolder.GetComponent<tweetAnimControl>().hopping)
            {
                // Rising edge of a hop: show face 3, move x onto the old target in case the last
                // hop ended short, then set the next target 1.25 further on.
                if ((!(this.hopping)))
                {
                    this.hopping = true;
                    this.changeFace(3);
                    UnityEngine.Vector3 startPos = this.transform.position;
                    startPos.x = this.posTarget.x;
                    this.transform.position = startPos;
                    this.posTarget.x = (this.posTarget.x + (1.25f * this.dir));
                }

                UnityEngine.Vector3 movePos = this.transform.position;
                // At 3 units a second, clamped at the target, a 1.25 hop needs about 0.42 seconds
                // of the hop flag.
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

                // shotReady is read only here, during a hop, so one raised outside a hop waits for
                // the next; each is cleared after one read.
                if (this.animHolder.GetComponent<tweetAnimControl>().shotReady)
                {
                    this.animHolder.GetComponent<tweetAnimControl>().shotReady = false;
                    // Only shots with the player within 20 units count; the hair ball flies on the
                    // shotLimit-th counted one, then the count restarts with a new limit.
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
                        this.setShotLimit();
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
                // Falling edge of a hop: step hopCurrent and reverse at plus or minus hopTotal;
                // with hopTotal 4 it turns at +4 and -4 hops, 10 units apart.
                if ((this.hopping))
                {
                    this.hopping = false;
                    this.hopLimit--;
                    this.changeFace(0);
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
                        this.setWaitLimit();
                    }

                }

            }
 
        }

        this.transform.rotation = UnityEngine.Quaternion.Slerp(this.transform.rotation, this.rotTarget, (UnityEngine.Time.deltaTime * 6.5f));
    }

    /// <summary>
    /// Picks a face by shifting the texture a quarter per step along x: com 3 gives offset 0.75.
    /// </summary>
    void changeFace( int com )
    {
        UnityEngine.Vector2 texOffset = new UnityEngine.Vector2(0, 0);
        texOffset.x = (com * 0.25f);
        this.meshHolder.renderer.material.SetTextureOffset("_MainTex", texOffset);
    }

    /// <summary>
    /// Random.value spans 0 to 1 inclusive, so the wait is 80 to 120 ticks; the hop and shot limits
    /// below work the same way, giving 2 to 5 and 3 to 5.
    /// </summary>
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

    /// <summary>
    /// com true revives and false kills; a call matching the current state does nothing. Killing
    /// hides the mesh, disables the collider and drops playerExists so no shots count; reviving
    /// starts the grow-in from scale 0.1.
    /// </summary>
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

    /// <summary>
    /// com 0 takes the object tagged Player as target and revives; any other com stops counting
    /// shots and resets the count, leaving the tweet alive.
    /// </summary>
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
