/// <summary>
/// A trigger's kind and link number, set by setType or setRace, which also stretch or turn the
/// object to suit; functional starts true and nothing here changes it.
/// </summary>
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
        // Gates turn in 45-degree steps, one step per two values of ev: ev 5 gives Floor(2.5) * 45
        // = 90 degrees about z.
        var rot = UnityEngine.Mathf.Floor((ev / 2f ))*45;
        this.transform.localEulerAngles = new UnityEngine.Vector3(270, 180, rot);
        this.transform.localScale = new UnityEngine.Vector3(5.6f, 1, 1);
    }
}
