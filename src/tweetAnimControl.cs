/// <summary>
/// Flags for the tweet's hop, chirp and shot moments, set through int codes and polled by
/// tweetControl, which clears shotReady itself and sets alive.
/// </summary>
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

    /// <summary>
    /// Code 0 starts a hop and ends any chirp, with a sound only while alive; 1 ends the hop; 2
    /// readies a shot; other codes change nothing.
    /// </summary>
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
