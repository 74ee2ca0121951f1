/*
 * Animates a downward-pointing wind tube: each frame it scrolls the tube texture, pulses the tube
 * and edge radius between two limits, and casts a ray to stretch the tube and place its edge at
 * the first obstacle hit. Awake snaps the object to ground level and finds the child transforms
 * that Update then drives through updateScale and setSize.
 */
using UnityEngine;

[System.Serializable]
public class windTubeControl : MonoBehaviour {
	private float scrollCurrent;
	private float radiusCounter;
	private float radiusCurrent;
	private float radiusTarget;
	[System.NonSerialized]
	static private float radiusMax = 3.7F;
	[System.NonSerialized]
	static private float radiusMin = 3.2F;
	private bool radiusGrowing = true;
	private Vector3 scaleCurrent;
	private Transform windTube;
	private Transform windEdge;
	
	public GameObject displayOrbObj;
	
	private float hitDistPrevious;

	public void Awake () {
		Vector3 position = transform.position;
		position.y = 0f;
		transform.position = position;
		Vector3 euler = transform.localEulerAngles;
		euler.z = 180f; // rotating the transform to 180 makes the "forward" direction point down.
		transform.localEulerAngles = euler;
		transform.Translate(Vector3.forward*0.4f);
		this.radiusTarget = radiusMax;
		this.radiusCurrent = radiusMin;
		// Both children must exist under these names, since Update, updateScale and setSize use
		// them without a null check.
		this.windTube = transform.Find("windTubeMesh");
		this.windEdge = transform.Find("windTubeEdge");
		updateScale();
	}

	public void Update () {
		scrollCurrent += Time.deltaTime*0.5f;
		// Wrapping keeps the offset between 0 and 1; one full loop takes two seconds at 0.5 per
		// second.
		if (scrollCurrent>=1f) scrollCurrent-=1f;
		
		float scrollX = scrollCurrent*-2;
		float scrollY = scrollCurrent*-5;
		Vector2 scrollOffset = new Vector2(scrollX,scrollY);
		this.windTube.renderer.material.SetTextureOffset ("_MainTex", scrollOffset);
		
		updateScale();
		setSize();
	}
	
	void updateScale(){
		radiusCounter += Time.deltaTime*25f;
		if (radiusGrowing){
			// The counter rises 25 per second, so the target flips every 3/25 = 0.12 seconds.
			if(radiusCounter >= 3f){
				radiusGrowing = false;
				this.radiusTarget = radiusMin;
				radiusCounter = 0;
			}
		} else {
			if (radiusCounter >= 3f){
				radiusGrowing = true;
				this.radiusTarget = radiusMax;
				radiusCounter = 0;
			}
		}
		// Each frame closes a deltaTime*15 share of the gap; at 60 fps that is 0.25, so from 3.2
		// toward 3.7 it reaches 3.325.
		this.radiusCurrent += (this.radiusTarget - this.radiusCurrent) * (Time.deltaTime*15f);
		Vector3 tubeScale = this.windTube.transform.localScale;
		tubeScale.x = this.radiusCurrent;
		this.windTube.transform.localScale = tubeScale;
		tubeScale = this.windTube.transform.localScale;
		tubeScale.y = this.radiusCurrent;
		this.windTube.transform.localScale = tubeScale;
		
		float windEdgeDim;
		windEdgeDim = this.radiusCurrent*1.05f;
		Vector3 edgeScale = this.windEdge.transform.localScale;
		edgeScale.x = windEdgeDim;
		this.windEdge.transform.localScale = edgeScale;
		edgeScale = this.windEdge.transform.localScale;
		edgeScale.y = windEdgeDim;
		this.windEdge.transform.localScale = edgeScale;
	}
	
	void setSize(){
		RaycastHit hit = new RaycastHit();
		Vector3 fwd = transform.TransformDirection (Vector3.forward);
		int layerMask = 1<<9; // Bit shift the index to hit only the "obstacle" layer (9)
		if (Physics.Raycast (transform.position, fwd, out hit, Mathf.Infinity, layerMask)) {
			float hitDist = hit.distance-0.2f;
			// Rescaling happens only when the hit distance changes, which skips repeat material
			// updates while the obstacle below stays put.
			if (hitDist != hitDistPrevious){
				float offsetDist = hit.distance*2.5f;
				Vector3 tubeScale = this.windTube.transform.localScale;
				tubeScale.z = offsetDist;
				this.windTube.transform.localScale = tubeScale;
			
				float texScale;
				texScale = offsetDist*0.05f; // texScale determined by trial and error
				this.windTube.renderer.material.SetTextureScale ("_MainTex", new Vector2(1f,texScale));
			
				Vector3 edgePosition = this.windEdge.localPosition;
				// The edge sits one unit short of hitDist, so 1.2 units short of the hit point
				// along local z.
				edgePosition.z = hitDist-1;
				this.windEdge.localPosition = edgePosition;
				hitDistPrevious = hitDist;
			}
		}
	}
}
