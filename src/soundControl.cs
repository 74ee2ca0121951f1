/*
 * Plays the attached AudioSource at a volume that falls with flat distance from the main camera,
 * with an optional random pitch. It also has a loop mode that playLoop must keep alive each frame.
 * Update moves the loop volume toward loopVolTarget and then resets the target to 0. Once calls
 * stop, the loop fades and the source stops below 0.025.
 */
using UnityEngine;

[System.Serializable]
public class soundControl : MonoBehaviour
{
	public bool changePitch = true;
	public bool playImmediately;
	
	public float loopVolMult;
	
	private float loopVolTarget;
	private float loopVol;
	
	private bool soundOn = false;
	
	public void Awake()
	{
		if (playImmediately) playDist();
	}
	
	public void playImpact(float vel)
	{
		float sVel = vel*0.1f;
		
		if (sVel > 0)
		{
			alterPitch();
				
			Vector3 camPos = GameObject.FindWithTag("MainCamera").transform.position;
			camPos.y = 0;
			
			Vector3 objPos = transform.position;
			objPos.y = 0;
			
			float dist = Vector3.Distance(camPos,objPos);
			
			float vol = 2-dist*0.1f;
			
			if (sVel > 1) sVel = 1;
			
			// The speed part is capped at 1 and added to the distance volume minus 1. For example,
			// vel 5 (0.5) at distance 10 (vol 1) gives 0.5. Sound plays only above 0.15.
			sVel = sVel-1+vol;
			
			if (sVel > 0.15f)
			{
				if (sVel > 1) sVel = 1;
			
				audio.volume = sVel;
				audio.Play();
			}
		}
	}
	
	public void playDist()
	{
	
			Vector3 camPos = GameObject.FindWithTag("MainCamera").transform.position;
			camPos.y = 0;
			
			Vector3 objPos = transform.position;
			objPos.y = 0;
			
			float dist = Vector3.Distance(camPos,objPos);
			
			// Distance 20 gives 0.2, which still plays. Beyond about 20.5 units nothing plays.
			float vol = 2-dist*0.09f;
			
			alterPitch();
			
			if (vol > 0.15f)
			{
				if (vol > 1) vol = 1;
				
				audio.volume = vol;
				audio.Play();
			}
	}
	
	void alterPitch()
	{
		if (changePitch == true)
		{
			// The step lands in -15..15, so pitch ranges from 0.9325 to 1.0675.
			float p = Mathf.Ceil(Random.value*30)-15;
			p = p*0.0045f+1;
			audio.pitch = p;
		}
	}
	
	public void playLoop()
	{
		// Calls are ignored while time is stopped.
		if (Time.timeScale > 0)
		{
			if (!soundOn)
			{
				audio.Play();
				soundOn = true;
			}
				
				loopVolTarget = 1;
		}
	}
	
	public void Update()
	{
		if (soundOn)
		{
			// The fade step is a share of the gap per frame, not per second. With loopVolMult 0
			// the volume never moves.
			loopVol += (loopVolTarget-loopVol)*(0.02f*loopVolMult);
			audio.volume = loopVol;
			
			if (loopVolTarget == 0)
				if (loopVol < 0.025f)
				{
					audio.Stop();
					soundOn = false;
					loopVol = 0;
				}
			
			loopVolTarget = 0;
		}
	}
}
