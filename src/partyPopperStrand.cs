using UnityEngine;

/// <summary>
/// A streamer strand that is pushed forward once and then wobbles its child trail from side to
/// side. The trail widens as it goes and fades to zero width after about 1.6 seconds.
/// </summary>
public class partyPopperStrand : MonoBehaviour{
    private Transform sTrail;

    private float offsetTarget;
    private float offset;
    private int moveDir = 1;

    private float lifeCounter;

    private int state;

    private float trailWidthTarget = 0.5f;
    private float trailWidth;

    private int wobbleSpeed;
    private float wobbleScale;

    public Texture tex1;
    public Texture tex2;
    public virtual void  Awake (){
        trailWidth = trailWidthTarget;
        sTrail = transform.Find("strandTrail");
        // Gives a value from 0 to 150. Below 50 the trail keeps its material's texture, 50–99 uses
        // tex1 and 100 or more uses tex2, so each look is chosen about a third of the time.
        int addRand = (int)Mathf.Ceil(Random.value * 150);

        if (addRand >= 50 && addRand < 100){
            sTrail.renderer.material.mainTexture = tex1;
        }
        if (addRand >= 100){
            sTrail.renderer.material.mainTexture = tex2;
        }
    }
    public virtual void  setType ( float  strandAngle , bool  upDown  ){
        float dirAdder = transform.localEulerAngles.y + strandAngle;
        Vector3 angles = transform.localEulerAngles;
        angles.y = dirAdder;
        transform.localEulerAngles = angles;
        dirAdder = transform.localEulerAngles.y + (Mathf.Ceil(Random.value * 10) - 5);
        //randomize it by 10 degrees
        angles = transform.localEulerAngles;
        angles.y = dirAdder;
        transform.localEulerAngles = angles;
        if (upDown){
            moveDir *= -1;
        }
        //flip the wobble dir
        int addRand = (int)(Mathf.Ceil(Random.value * 25) + 65);
        wobbleSpeed = (int)(Mathf.Ceil(Random.value * 45) + 65);
        rigidbody.AddForce(transform.forward * addRand);
    }
    public virtual void  Update (){
        // Wobble amplitude grows at 0.8 per second until it passes 1.25, after about 1.6 s, and
        // the trail lifetime grows with it from 0.4 s to about 0.96 s.
        if (wobbleScale < 1.25f){
            wobbleScale += Time.deltaTime * 0.8f;
        }
        float trailTime = wobbleScale * 0.45f + 0.4f;
        sTrail.GetComponent<TrailRenderer>().time = trailTime;
        // The target swings between −10 and 10 at wobbleSpeed, and offset lags behind it. With the
        // 0.025 factor, the trail's sideways shift peaks at about ±0.31 units.
        offsetTarget += Time.deltaTime * moveDir * wobbleSpeed;
        if (moveDir == 1){
            if (offsetTarget >= 10){
                moveDir = -1;
            }
        }else{
            if (offsetTarget <= -10){
                moveDir = 1;
            }
        }
        offset += (offsetTarget - offset) * (Time.deltaTime * (wobbleSpeed * 0.1f));
        float setX = offset * 0.025f * wobbleScale;
        Vector3 trailPos = sTrail.transform.localPosition;
        trailPos.x = setX;
        sTrail.transform.localPosition = trailPos;
        trailWidth += (trailWidthTarget - trailWidth) * (Time.deltaTime * 3);
        sTrail.GetComponent<TrailRenderer>().startWidth = trailWidth;
        lifeCounter += Time.deltaTime * 25;
        // After 40 counter units, which is 1.6 s, the width target drops to zero so the trail
        // thins out; state 1 has no further step.
        if (state == 0 && lifeCounter >= 40){
            trailWidthTarget = 0;
            state ++;
            lifeCounter = 0;
        }
    }
}
