/*
 * Responds to snap events on the snapper model. A snap shows spray, plays a sound and sets face
 * frame 1. Stopping ends the spray and, after a short delay, sets frame 0 if snapping is still
 * true. snapperControl sets snapping.
 */
using UnityEngine;

[System.Serializable]
public class snapperAnimControl : MonoBehaviour
{
	private Transform snapSpray;
	public bool snapping = false;
	
	private Transform meshHolder;
	
	private float blinkCD = 0;


	public void Awake()
	{
		 snapSpray = transform.Find("BONE MAIN/BONE head/snapSpray");
		 meshHolder = transform.Find("MESH_snapper");
	}
	
	public void snapEvent(int com)
	{
		if (com == 0)
		{
			if (snapping)
			{
				((ParticleEmitter)snapSpray.GetComponent(typeof(ParticleEmitter))).emit = true;
				((soundControl)GetComponent(typeof(soundControl))).playDist();
				changeFace(1);
			}
		}
		else
		{
			((ParticleEmitter)snapSpray.GetComponent(typeof(ParticleEmitter))).emit = false;
			// 4 counted down at 25 per second gives about 0.16 seconds.
			blinkCD = 4;
		}
	
	}
	
	public void Update()
	{
		if (blinkCD > 0)
		{
			blinkCD -= Time.deltaTime*25;
			
			if (blinkCD <= 0)
			{
				blinkCD = 0;
				if (snapping) changeFace(0);
			}
		}
	}
	
	public void changeFace(int com)
	{
		Vector2 texOffset = new Vector2(0,0);
		// Face frames are quarter-width cells in a row, so frame 3 gives a u offset of 0.75.
		texOffset.x = com*0.25f;
			
		meshHolder.renderer.material.SetTextureOffset("_MainTex", texOffset);
	}
}
