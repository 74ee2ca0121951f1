/*
 * Keeps a sky plane under the main camera at a fixed height and scrolls its texture as the camera
 * moves, plus an optional steady drift. setType sets the material, texture, tiling, scroll rate
 * and height for a zone and layer. Update needs the camera found in Awake. kill and revive only
 * hide or show the renderer, so Update keeps moving the plane while hidden.
 */
using UnityEngine;

[System.Serializable]
public class skyControl : MonoBehaviour
{
	private GameObject cam;

	public Texture tex2;
	public Texture tex3;
	public Texture tex4;
	public Texture tex5;
	public Texture tex6;
	public Texture tex7;
	
	public Material mat2;

	private float scrollMult = 0.5f;
	
	/// <summary>
	/// Height the plane is pinned to in Update. Layers other than 0 change it to -11, or to -4 in
	/// zone 5.
	/// </summary>
	private int yOffset = -15;
	
	private Vector2 scrollCurrent;
	/// <summary>
	/// Drift added to the texture offset per second. Only x is set, to 0.05, for layer 0 in zones
	/// 1, 2, 4 and 5.
	/// </summary>
	private Vector2 scrollSpeed;
	
	public int layer;
	
	public void Awake()
	{
		scrollCurrent = Vector2.zero;
		scrollSpeed = Vector2.zero;
		cam = GameObject.FindWithTag("MainCamera");
	}
	
	public void setType(int l, int zone)
	{
		layer = l;
		
		transform.localEulerAngles = new Vector3(270,180,0);
		
		if (zone == 1)
			if (layer == 0)
			{
				scrollMult = 0.035f;
				scrollSpeed.x = 0.05f;
			}
			else
			{
				renderer.material = mat2;
				scrollMult = 0.04f;
				yOffset = -11;
			}
			
		if (zone == 2)
			if (layer == 0)
			{
				scrollMult = 0.035f;
				scrollSpeed.x = 0.05f;
				renderer.material.mainTexture = tex2;
			}
			else
			{
				renderer.material = mat2;
				renderer.material.mainTexture = tex4;
				
				renderer.material.SetTextureScale("_MainTex",new Vector2(2.15f,2.15f));
				
				// Widens the plane by 20% on x only, starting from its current scale.
				Vector3 skyScale = transform.localScale;
				skyScale.x = skyScale.x*1.2f;
				transform.localScale = skyScale;
				
				scrollMult = 0.04f;
				yOffset = -11;
			}
			
		// Zone 3 changes only layer 0. Other layers keep scrollMult 0.5 and yOffset -15, as does
		// any zone outside 1 to 5.
		if (zone == 3)
			if (layer == 0)
			{
				scrollMult = 0.035f;
				renderer.material.mainTexture = tex3;
				
				renderer.material.SetTextureScale("_MainTex",new Vector2(1.4f,1.4f));
			}
			
		if (zone == 4)
			if (layer == 0)
			{
				scrollMult = 0.035f;
				scrollSpeed.x = 0.05f;
				renderer.material.mainTexture = tex6;
			}
			else
			{
				renderer.material = mat2;
				scrollMult = 0.04f;
				yOffset = -11;
				renderer.material.mainTexture = tex7;
			}
		
		if (zone == 5)
			if (layer == 0)
			{
				scrollMult = 0.035f;
				scrollSpeed.x = 0.05f;
				renderer.material.mainTexture = tex6;
			}
			else
			{
				renderer.material = mat2;
				scrollMult = 0.0785f;
				yOffset = -4;
				renderer.material.mainTexture = tex5;
			}
	}
	
	public void Update()
	{
		Vector3 camPos = cam.transform.position;
		camPos.y = yOffset;
		transform.position = camPos;
		
		scrollCurrent += scrollSpeed*Time.deltaTime;
		
		// Wraps the drift into 0..1 so it stays small. At 0.05 per second it wraps about every 20
		// seconds.
		if (scrollCurrent.x < 0) scrollCurrent.x += 1;
		if (scrollCurrent.x > 1) scrollCurrent.x -= 1;
		
		Vector2 texOffset;
		// The offset grows with the camera's world x and z, so the sky slides slower than the
		// camera. For example, a camera at x=100 with scrollMult 0.035 gives a u offset of 3.5.
		texOffset.x = cam.transform.position.x*scrollMult;
		texOffset.y = cam.transform.position.z*scrollMult;
		
		texOffset += scrollCurrent;
		
		renderer.material.SetTextureOffset ("_MainTex", texOffset);
	}
	
	public void kill()
	{
		renderer.enabled = false;
	}
	public void revive()
	{
		renderer.enabled = true;
	}
}
