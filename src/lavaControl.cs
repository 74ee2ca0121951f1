/*
 * Scrolls the lava texture sideways, wrapping a counter at 250 so the offset cycles from 0 to 1
 * every 5 seconds. seaChange swaps in the sea material, raises the vertical offset to 0.02 and
 * removes the collider.
 */
using UnityEngine;

[System.Serializable]
public class lavaControl: MonoBehaviour {
	
	private Transform meshHolder;
	private static float offsetMult;
	private float offsetCounter;
	private static int offsetMax = 250;
	private float scrollYOffset;
	public Material seaMat;

	public void Awake () {
	
		transform.localEulerAngles = new Vector3(270, 180, 0);
		animation["idle"].speed = 0.5f;
		
		meshHolder = transform.Find("MESH_lavaWave");
		offsetMult = 1.0f/offsetMax;
		
	}
	
	public void seaChange () {
	
		meshHolder.renderer.material = seaMat;
		
		//move up
		scrollYOffset = 0.02f;
		
		Destroy(collider);
	
	}
	
	public void Update () {
	
		offsetCounter += Time.deltaTime * 50;
		
		if(offsetCounter >= offsetMax) offsetCounter -= offsetMax;
		
		float val = offsetCounter*offsetMult;
		
		Vector2 offset = new Vector2(val, scrollYOffset);
		
		meshHolder.renderer.material.SetTextureOffset ("_MainTex", offset);
		
	}
}
