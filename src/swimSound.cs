/*
 * Fades a looping sound to follow this object's ParticleEmitter. While isOn and emitting, volume
 * aims at 0.7 and pitch rises with maxEmission; otherwise volume fades to 0.
 */
using UnityEngine;

[System.Serializable]
public class swimSound : MonoBehaviour  {
	
	private float vol = 0; 
	private float volTarget = 0; 
	private float pit = 0; 
	private float pitTarget = 0; 
	private float pitMin = 0.25f; 
	
	public bool isOn = true; 
	
	private float volSpeed; 
	private float pitSpeed; 
	
	public virtual void  Awake  (){
		
		int counterMult = ( (mainControl) GameObject.FindWithTag("Main").GetComponent(typeof(mainControl)) ).counterMult;
		
		volSpeed=0.3f*counterMult; 
		pitSpeed=0.2f*counterMult; 
		
		pitTarget=pitMin; 
		pit=pitMin; 
		updateSound (); 
		audio.Play ();
	}
	
	public virtual void  Update  (){
		
		if (isOn) {
			
			if ( ((ParticleEmitter) GetComponent(typeof(ParticleEmitter)) ).emit) {
				volTarget=0.7f; 	
				// e.g. maxEmission 10 gives 0.65 + 0.25 = 0.9.
				pitTarget=( (ParticleEmitter) GetComponent(typeof(ParticleEmitter)) ).maxEmission*0.065f+pitMin; 				
			}else {
				volTarget=0; 
				
			}
		}else {
			volTarget=0; 
		}
		
		// Rates are fractions per frame scaled by counterMult: at 1, volume covers 30% of the gap
		// each frame.
		pit+=(pitTarget-pit)*pitSpeed;
		vol+=(volTarget-vol)*volSpeed;
		
		updateSound (); 	
	}
	
	void  updateSound  (){
		
		audio.pitch=pit;
		audio.volume=vol;
		
	}
}
