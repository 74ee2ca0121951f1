/// <summary>
/// Turns touch points into stick deflection. startUp spawns the stick prefab and puts it at rest.
/// touch measures the finger against the stick on the horizontal plane and passes the clamped
/// offset and a 0–1 speed to virtualStickControl. resetStick returns the stick to rest, and
/// stickReset records that no touch holds it.
/// </summary>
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
        if (this.vs)
        {
            this.vs.GetComponent<virtualStickControl>().kill();
        }

    }

    public virtual UnityEngine.Vector3 touch( UnityEngine.Vector3 fingerPoint )
    {
        UnityEngine.Vector3 newOffset = UnityEngine.Vector3.zero;
        if (this.vs)
        {
            fingerPoint.y=this.vs.transform.position.y;
            var dist = UnityEngine.Vector3.Distance(fingerPoint, this.vs.transform.position);
            // A fresh touch must land within 3.2 of the centre; once held, any distance keeps
            // control until resetStick.
            if (((dist < 3.2f) || (!(this.stickReset))))
            {
                this.stickReset = false;
                if ((dist > 1.75f))
                {
                    dist = 1.75f;
                }

                // speedScale reaches 1 at a distance of about 0.91; at 0.5 it is 0.55.
                this.speedScale = (dist * 1.1f);
                if ((this.speedScale > 1))
                {
                    this.speedScale = 1;
                }

                var relAngle = (UnityEngine.Mathf.Atan2((fingerPoint.z - this.vs.transform.position.z), (fingerPoint.x - this.vs.transform.position.x))*UnityEngine.Mathf.Rad2Deg);
                // Degrees are turned back into radians, so theta is the atan2 angle and the offset
                // points at the finger, at most 1.75 long.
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
        if (this.vs)
        {
            this.vs.GetComponent<virtualStickControl>().updatePosition(UnityEngine.Vector3.zero, 0, false);
        }

        this.stickReset = true;
    }
}
