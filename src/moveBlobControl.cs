/*
 * Controls one marker blob shown at a move target. While updatePos keeps feeding it nearby points,
 * it stays lit and follows them. When the feed stops or jumps, it fades and reports itself dead to
 * moveBlobHandler for removal. Update runs two timers at deltaTime*25: one for the on and fade
 * states, one for a pulse. It also eases scale, colour and particle size toward targets that
 * updatePos derives from the speed scale. updatePos tells the caller when a replacement blob is
 * needed, at most once per blob.
 */
using UnityEngine;
#pragma warning disable 109

[System.Serializable]
public class moveBlobControl : MonoBehaviour
{
    /// <summary>
    /// Counts 25 per second; while the blob is on, updatePos resets it to 0.
    /// </summary>
    float stateCounter;
    int state;  // 0=on, 1=fade
    GameObject lControl;
    public bool dead;
    Vector3 posPrevious;
    /// <summary>
    /// True until the first accepted updatePos, which snaps colour and size instead of easing them.
    /// </summary>
    bool firstPlacement;
    /// <summary>
    /// Ensures each blob asks for a replacement at most once.
    /// </summary>
    bool hasMadeNewBlob;
    Transform middleBlob;
    Vector3 scaleTarget;
    Vector3 scale;
    bool growing;
    float scaleCounter;
    float rotSpeed;
    Vector3 colour;
    Vector3 colourTarget;
    float scaleMultTarget;
    float scaleMult;
    float zoomGrow;

    public moveBlobControl()
    {
        firstPlacement = true;
        growing = true;
        rotSpeed = 800;
        scaleMultTarget = 1;
        scaleMult = 1;
    }

    // base functions
    public virtual void Awake()
    {
        this.middleBlob = this.transform.Find("middleBlob");
        this.lControl = GameObject.FindWithTag("GameController");
        this.zoomGrow = ((mainControl)GameObject.FindWithTag("Main").GetComponent(typeof(mainControl))).zoomGrow;
        this.colour = new Vector3(1, 1, 1);
        this.colourTarget = new Vector3(1, 1, 1);
        this.scale = new Vector3(0.1f, 0.1f, 1);
        this.scaleTarget = new Vector3(1.15f, 1.15f, 1);
        this.middleBlob.transform.localScale = this.scale;
    }

    public virtual void Update()
    {
        this.stateCounter += Time.deltaTime * 25;
        if (this.state == 0)
        {
            // Without an updatePos call within 1 count (0.04 s), the blob starts fading.
            if (this.stateCounter >= 1)
            {
                this.startFade();
            }
        }
        if (this.state == 1)
        {
            // The fade lasts 22 counts, or 0.88 s; the handler then destroys every blob marked
            // dead.
            if (this.stateCounter >= 22)
            {
                this.dead = true;
                ((moveBlobHandler)this.lControl.GetComponent(typeof(moveBlobHandler))).moveBlobCycle(1, Vector3.zero, 0);
            }
        }
        if (this.growing)
        {
            this.scaleCounter += Time.deltaTime * 25;
            // The pulse counter swings between 0 and 4, taking 0.16 s each way.
            if (this.scaleCounter >= 4)
            {
                this.growing = false;
            }
        }
        else
        {
            this.scaleCounter -= Time.deltaTime * 25;
            if (this.scaleCounter <= 0)
            {
                this.growing = true;
            }
        }
        // Closes a fraction deltaTime*6 of the gap each frame, so scale nears the target without a
        // fixed end.
        this.scale += (this.scaleTarget - this.scale) * (Time.deltaTime * 6);
        this.middleBlob.transform.localScale = this.scale;
        // The pulse adds up to 4*0.15*0.7 = 0.42 times scale.x to both x and y; at scale.x 1.15
        // and the peak, that is about 0.48.
        float extra = this.scaleCounter * 0.15f * (this.scale.x * 0.7f);
        {
            float newX = this.middleBlob.transform.localScale.x + extra;
            Vector3 scaleX = this.middleBlob.transform.localScale;
            scaleX.x = newX;
            this.middleBlob.transform.localScale = scaleX;
        }
        {
            float newY = this.middleBlob.transform.localScale.y + extra;
            Vector3 scaleY = this.middleBlob.transform.localScale;
            scaleY.y = newY;
            this.middleBlob.transform.localScale = scaleY;
        }
        // The whole scale is then multiplied by 1.45, the speed-based size and the zoom factor.
        this.middleBlob.transform.localScale = this.middleBlob.transform.localScale * (1.45f * this.scaleMult * this.zoomGrow);
        {
            float newAngle = this.middleBlob.localEulerAngles.y - this.rotSpeed * Time.deltaTime;
            Vector3 angles = this.middleBlob.localEulerAngles;
            angles.y = newAngle;
            this.middleBlob.localEulerAngles = angles;
        }
        this.updateColour();
        this.updateSize();
    }

    void startFade()
    {
        this.stateCounter = 0;
        this.state = 1;
        ((ParticleEmitter)this.GetComponent(typeof(ParticleEmitter))).emit = false;
        // A target with zero y flattens the blob as it fades.
        this.scaleTarget = new Vector3(0.02f, 0, 1);
    }

    public virtual bool updatePos(Vector3 newPos, float speedScale)
    {
        bool shouldNewMove = false;
        if (this.state == 0)
        {
            // Height is forced to 10 before the distance check, so only the x and z differences
            // count.
            newPos.y = 10;
            float diff = Vector3.Distance(newPos, this.posPrevious);
            // Accepts points within 3.5 of the last one. For example, speedScale 1 gives
            // colourMult 1.2, a colour target of (0.84, 1.2, z unchanged), rotSpeed 1350 and a
            // size target of 1.15.
            if (diff < 3.5f || this.firstPlacement)
            {
                float colourMult = speedScale + 0.2f;
                this.colourTarget.x = colourMult * 0.7f;
                this.colourTarget.y = colourMult;
                this.rotSpeed = 700 + speedScale * 650;
                this.scaleMultTarget = speedScale * 0.45f + 0.7f;
                if (this.firstPlacement)
                {
                    this.colour = this.colourTarget;
                    this.scaleMult = this.scaleMultTarget;
                    this.updateColour();
                    this.updateSize();
                }
                this.stateCounter = 0;
                this.transform.position = newPos;
                this.posPrevious = newPos;
                this.firstPlacement = false;
            }
            else
            {
                // A jump of 3.5 or more fades this blob and asks for a new one at the new point.
                this.startFade();
                if (!this.hasMadeNewBlob)
                {
                    shouldNewMove = true;
                    this.hasMadeNewBlob = true;
                }
            }
        }
        else
        {
            // A fading blob asks once for a replacement so the target keeps a live blob.
            if (!this.hasMadeNewBlob)
            {
                shouldNewMove = true;
                this.hasMadeNewBlob = true;
            }
        }
        return shouldNewMove;
    }

    void updateColour()
    {
        // Eases colour at deltaTime*5 and applies it to both the outer and the middle renderer.
        this.colour += (this.colourTarget - this.colour) * (Time.deltaTime * 5);
        Color finalColour = new Color(this.colour.x, this.colour.y, this.colour.z, 1);
        this.renderer.material.SetColor("_EmisColor", finalColour);
        this.middleBlob.renderer.material.SetColor("_EmisColor", finalColour);
    }

    void updateSize()
    {
        this.scaleMult += (this.scaleMultTarget - this.scaleMult) * (Time.deltaTime * 5.5f);
        // Particle size follows the eased size; for example, scaleMult 1.15 with zoomGrow 1 gives
        // 2.185.
        float zoopSize = this.scaleMult * 1.9f * this.zoomGrow;
        ((ParticleEmitter)this.GetComponent(typeof(ParticleEmitter))).minSize = zoopSize;
        ((ParticleEmitter)this.GetComponent(typeof(ParticleEmitter))).maxSize = zoopSize;
    }

    public virtual void Main()
    {
    }
} // class moveBlobControl
