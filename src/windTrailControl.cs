/// <summary>
/// A short-lived wind streak. setDir aims it at the player with a random yaw, and Update moves it
/// forward at 27 units per second while it curves. After a delay its trail narrows until
/// mainControl destroys it.
/// </summary>
[System.Serializable]
public class windTrailControl : UnityEngine.MonoBehaviour
{
    float lifeCounter ;
    
    int stateCurrent ;
    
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
        this.updateWidth();
    }

    public virtual void setDir( UnityEngine.Vector3 playerPos )
    {
        this.transform.LookAt(playerPos);
        // An integer yaw from -40 to 40 degrees; rotSpeed turns it back the other way, so 20°
        // gives -105 °/s and sweeps past the player heading after about 0.19 s.
        this.rotCurrent = (UnityEngine.Mathf.Ceil((UnityEngine.Random.value * 80)) - 40);
        this.transform.Rotate(this.transform.up*this.rotCurrent);
        this.rotSpeed = (this.rotCurrent * -5.25f);
    }

    public virtual void Update()
    {
        this.updateMove();
        if ((this.stateCurrent == 0))
        {
            this.lifeCounter = (this.lifeCounter + ((UnityEngine.Time.deltaTime * 25)));
            // 25 per second against a limit of 10: the full-width phase lasts 0.4 s, and the
            // shrink below starts in the same frame.
            if ((this.lifeCounter >= 10))
            {
                this.stateCurrent = 1;
                this.lifeCounter = 0;
            }

        }

        if ((this.stateCurrent == 1))
        {
            this.trailWidth = (this.trailWidth - (UnityEngine.Time.deltaTime * 1.35f));
            // From 0.47 at 1.35 per second, the trail vanishes in about 0.35 s.
            if ((this.trailWidth <= 0))
            {
                this.trailWidth = 0;
                UnityEngine.GameObject.FindWithTag("Main").GetComponent<mainControl>().destroyObj(this.gameObject);
            }

            else
            {
                this.updateWidth();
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
