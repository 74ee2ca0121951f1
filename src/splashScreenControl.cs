/*
 * Starts the fade-in on Awake. From 0.2 s, Fire2 or reaching 4.25 s starts the fade-out. After 1.4
 * s more, the "logo" scene loads. State 3 ends the sequence.
 */
using UnityEngine;

[System.Serializable]
public class splashScreenControl : MonoBehaviour
{
	private int state = 0;
	private float stateCounter = 0;

	public void Awake()
	{
		((ParticleEmitter)GameObject.Find("fadeIn").GetComponent(typeof(ParticleEmitter))).emit = true;
	}
	
	public void Update()
	{
		stateCounter += Time.deltaTime;
	
		if (state == 0 && stateCounter >= 0.2f) state = 1;
		
		if (state == 1)
		{		
			if (Input.GetButton("Fire2") || stateCounter >= 4.25f) fadeOut ();
		}
		
		if (state == 2 && stateCounter >= 1.4f)
		{
			Application.LoadLevel("logo");
			state++;
			stateCounter = 0;
		}
	}
	
	private void fadeOut()
	{
	
		((ParticleEmitter)GameObject.Find("fadeOut").GetComponent(typeof(ParticleEmitter))).emit = true;
		state = 2;
		stateCounter = 0;
	}
}
