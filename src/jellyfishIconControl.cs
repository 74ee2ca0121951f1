/*
 * Keeps a menu jellyfish circling the Player-tagged object at radius 2.5 and height 5.5, at 40
 * degrees per second. setPos spaces each one around the circle by id times angleMult and staggers
 * its appearance. After the delay, FixedUpdate starts the animation, sound and wave particles and
 * grows it toward 1.1. kill sets the target scale to zero; once it shrinks to 0.1 it hides, and 35
 * counter units later menuControl is told to cycle.
 */
using UnityEngine;

//special jellyfish that orbits the player
[System.Serializable]
public class jellyfishIconControl: MonoBehaviour {

	private Transform meshHolder;
	private Transform animHolder;
	private Transform jellyWave;
	private Vector3 pivotPoint;
	private float radius = 2.5f;
	private float rotSpeed = 40;
	private float rotCurrent;
	
	private Vector3 scaleTarget;
	
	private float appearDelay;
	private bool appeared;
	
	private bool fading;
	
	public int dead;
	private float deathCounter;
	
	public void Awake() {
		animHolder = transform.Find("jellyfish");
		animHolder.animation.Stop();
		
		meshHolder = transform.Find("jellyfish/MESH_jellyfish");
		meshHolder.renderer.enabled = false;
		
		jellyWave = transform.Find("jellyWave");
		
		transform.localScale = Vector3.zero;
		scaleTarget = new Vector3(1.1f, 1.1f, 1.1f);
		
			
		//lower 25 degrees
		Vector3 angles = transform.localEulerAngles; 
		angles.x = 360-25;  
		transform.localEulerAngles = angles;
		
	}
	
	
	public void setPos(Vector3 posInitial, int id, float angleMult) {
	
		pivotPoint = posInitial;
		
		rotCurrent = id * angleMult;
		// For example, id 2 gives a delay of 12 units, about 0.48 seconds at 25 per second.
		appearDelay = (id * 4) + 4;
		
		// Places it on its orbit at once, before the first FixedUpdate.
		updateRot();
		
		//adjust color
		Color waveColor = new Color(0.07f, 1.0f, 0.0f, 1.0f);
		jellyWave.renderer.material.SetColor ("_EmisColor", waveColor);
		
		//adjust sound
		audio.pitch = ((id*0.05f) - 0.15f)+1;
	}

	public void FixedUpdate () {
		
		// The orbit advances even while hidden, so it appears already in position.
		updateRot();
		
		if(appeared) {
			
			//smooth scaling two target scale
			transform.localScale = transform.localScale + (scaleTarget - transform.localScale)*(Time.deltaTime*6);
			
			if(fading) { 
				
				if(dead == 0) {
					if(transform.localScale.x <= 0.1f) {
						//hide
						dead = 1;
						meshHolder.renderer.enabled = false;
						
						//stop wave
						transform.Find("jellyWave").GetComponent<ParticleEmitter>().emit = false;
					}
				
				}else{
				
						//respawn
						deathCounter += Time.deltaTime * 25;
						
						// At 25 per second, 35 units is 1.4 seconds after hiding.
						if(deathCounter >= 35) {
							dead = 2;
							GameObject.FindWithTag("GameController").GetComponent<menuControl>().jellyfishCycle(0);
						}
				}
			}
			
			
		}else{
		
			//count down to appearing
			if(appearDelay > 0) {
				appearDelay -= Time.deltaTime * 25;
				
				if(appearDelay <= 0) {
					
					//start animation
					animHolder.animation.Play();
					audio.Play();
					appearDelay = 0;
					
					meshHolder.renderer.enabled = true;
					animHolder.animation["idle"].speed = 1.5f;
					
					transform.Find("jellyWave").GetComponent<ParticleEmitter>().emit = true;
					
					appeared = true;
				}
			}
		
		}
	}
	
	private void updateRot() {
		
		//move in orbit
		rotCurrent += Time.deltaTime * rotSpeed;
		
		//rotate in orbit around player
		
		//break curr rot into radians
		float currRot = rotCurrent * 0.017453292f;
		
		//vect from center
		Vector3 rotVect = Vector3.zero;
		// Degrees become radians first, since 0.017453292 is pi/180; at 90 degrees the offset is
		// (0, 0, 2.5).
		rotVect.x = radius * Mathf.Cos(currRot);
		rotVect.z = radius * Mathf.Sin(currRot);
		
		// The pivot is read again each step, replacing what setPos stored, so the orbit follows
		// the player.
		pivotPoint = GameObject.FindWithTag("Player").transform.position;
		pivotPoint.y = 5.5f; //give it some air
		
		transform.position = pivotPoint + rotVect;
	}
	
	public void kill() {
		fading = true;
		scaleTarget = Vector3.zero;
	}
}
