/*
 * Plays one of twelve assigned clips on the attached AudioSource and switches tracks by fading the
 * current one out before starting the next. Volume is held as an integer from 0 to 1000 and scaled
 * by a pause multiplier and a fixed 0.87 factor. playMusic, fadeOutMusic and playFinalLap only set
 * the fade flag and the queued track. Update lowers the volume each frame by the fade rate times
 * counterMult, and once it reaches zero it starts the queued track through playMusic2, if one is
 * queued.
 */
using UnityEngine;

public class musicControl : MonoBehaviour{
    public AudioClip mus0;
    public AudioClip mus1;
    public AudioClip mus2;
    public AudioClip mus3;
    public AudioClip mus4;
    public AudioClip mus5;
    public AudioClip mus6;
    public AudioClip mus7;
    public AudioClip mus8;
    public AudioClip mus9;
    public AudioClip mus10;
    public AudioClip mus11;

    private AudioClip[] musArray;

    public int musCurrent = -1;
    private int musNext;

    private int musVolume; //0 to 1000

    private bool musFade;
    private int musFadeRate = 5;

    private float musVolMultTarget = 1;
    private float musVolMult = 1;

    /// <summary>
    /// Step multiplier read once from the Main object in Awake; every fade and easing step is
    /// scaled by it.
    /// </summary>
    private int counterMult;
    private float musMult = 0.87f;

    private bool highPitch;
    public virtual void  Awake (){
        counterMult = GameObject.FindWithTag("Main").GetComponent<mainControl>().counterMult;
        musArray = new AudioClip[12];
        musArray = new AudioClip[]{mus0, mus1, mus2, mus3, mus4, mus5, mus6, mus7, mus8, mus9, mus10, mus11};

    }
    public virtual void  Update (){
        if (musFade){
            // At the default rate of 5 and counterMult 1, a full fade from 1000 takes 200 frames;
            // at the final-lap rate of 15 it takes 67.
            musVolume -= musFadeRate * counterMult;
            if (musVolume <= 0){
                musVolume = 0;
                audio.Stop();
                // A negative musNext, as set by fadeOutMusic, leaves the track stopped at zero
                // volume with musCurrent unchanged.
                if (musNext >= 0){
                    musCurrent = musNext;
                    musNext = -1;
                    playMusic2();
                }
            }
            else{
                updateVolume();
            }
        }
        // Eases the pause multiplier 0.05 per step toward its target, so going from 1 to 0.1 takes
        // 18 steps; the clamp stops it from overshooting.
        if (musVolMult < musVolMultTarget){
            musVolMult += 0.05f * counterMult;
            if (musVolMult >= musVolMultTarget){
                musVolMult = musVolMultTarget;
            }
            updateVolume();
        }
        if (musVolMult > musVolMultTarget){
            musVolMult -= 0.05f * counterMult;
            if (musVolMult <= musVolMultTarget){
                musVolMult = musVolMultTarget;
            }
            updateVolume();
        }
    }
    /// <summary>
    /// Starts at once when silent, otherwise queues newMus behind a fade; asking for the track that
    /// is currently fading out cancels the fade and restores full volume.
    /// </summary>
    public virtual void  playMusic ( int  newMus  ){
        if (musVolume == 0){
            musCurrent = newMus;
            playMusic2();
        }
        else if (newMus != musCurrent) {
            musFade = true;
            musNext = newMus;

        }
        if (musCurrent == newMus && musVolume < 1000){
            musFade = false;
            musVolume = 1000;
            updateVolume();
        }

    }
    public virtual void  fadeOutMusic (){
        if (musVolume > 0){
            musFade = true;
            musNext = -1;
        }
    }
    /// <summary>
    /// Fades the current track out faster and then restarts it from the beginning at a higher
    /// pitch; highPitch is used up by the next playMusic2 call.
    /// </summary>
    public virtual void  playFinalLap (){
        highPitch = true;
        setFadeRate(15);
        musFade = true;
        musNext = musCurrent;
    }

    /// <summary>
    /// musCurrent must be 0 to 11 here because it indexes musArray. The fade rate is reset to 5, so
    /// setFadeRate only affects the fade already in progress.
    /// </summary>
    private void  playMusic2 (){
        if (highPitch){
            audio.pitch = 1.15f;
            highPitch = false;
        }
        else{
            audio.pitch = 1;
        }
        musFade = false;
        musFadeRate = 5;
        musVolume = 1000;
        updateVolume();
        audio.clip = musArray[musCurrent];
        audio.Play();
    }

    public virtual void  setFadeRate ( int  newFadeRate  ){
        musFadeRate = newFadeRate;
    }

    private void  updateVolume (){
        // At full volume and no pause this is 1000 × 0.001 × 1 × 0.87 = 0.87; while paused it
        // falls to 0.087.
        audio.volume = musVolume * 0.001f * musVolMult * musMult;
    }

    /// <summary>
    /// Only sets the multiplier target, and Update eases toward it. Pause state is also forwarded
    /// to the player's frenzyControl when sceneType is 0 and a tagged Player with that component
    /// exists.
    /// </summary>
    public virtual void  gamePaused ( bool  com  ){
        if (com){
            musVolMultTarget = 0.1f;
        }
        else{
            musVolMultTarget = 1;
        }
        if (GetComponent<mainControl>().sceneType == 0 && GameObject.FindWithTag("Player") && (GameObject.FindWithTag("Player").GetComponent<frenzyControl>())){
            GameObject.FindWithTag("Player").GetComponent<frenzyControl>().frenzySoundPause(com);
        }
    }
}
