/*
 * Animates a sun that follows the main camera. It has a pulsing, slowly turning edge ring, a
 * faster counter-rotating middle mesh, and eight beams. Awake creates the beams hidden, and
 * startBeams later reveals them and lets them grow. sceneType, set on the component, picks the
 * sun's size, its x offset from the camera (set in Start) and its z offset. Update eases the edge
 * toward a target scale that alternates between small and large, and while beams are on it scales
 * and turns all of them together.
 */
using UnityEngine;

[System.Serializable]
public class sunControl : MonoBehaviour  {
	
	private Transform edgeHolder; 
	private Transform sunMiddle; 
	private Vector3 edgeScaleTarget; 
	private bool edgeGrowing = true; 
	private float edgeCounter =0; 
	
	public GameObject sunBeamObj; 
	
	private GameObject[] beams; 
	private Vector3 beamScale; 
	private Vector3 beamScaleTarget; 
	
	private GameObject cam; 
	
	private bool beamsOn = false; 

	public int sceneType; 	
	
	private float xOffset = 5; 
	
	public virtual void  Awake  (){
		
		edgeHolder = transform.Find ("sunEdgeHolder"); 
		sunMiddle = transform.Find ("sunMESH"); 
		
		edgeScaleTarget= new Vector3(0.9f,1,0.9f);
		edgeHolder.transform.localScale=edgeScaleTarget;

		cam = GameObject.FindWithTag("MainCamera");

		beamScale = new Vector3 (0.7f,0.1f,1);
		beamScaleTarget = new Vector3(1.5f,4,1);
		
		int amount = 8; 
		
		beams = new GameObject[amount]; 
		
		for (int i=0;i<amount;i++) {
			
			GameObject beam = (GameObject)Instantiate (sunBeamObj,transform.position,transform.rotation);
			
			beam.transform.parent=transform;
					
			beam.transform.localPosition=new Vector3(0,-0.6f,0);
			// Beams are 45° apart starting at 22.5°, so the eight cover a full circle: 22.5, 67.5,
			// … 337.5.
			float angle = i*45+22.5f;

			beam.transform.localEulerAngles= new Vector3 (270,angle,0);

			beam.transform.localScale=beamScale;
			beam.renderer.enabled=false; 
			
			beams[i]=beam; 
	
		}

		if (sceneType==1) {
			transform.localScale=new Vector3(2.2f,1,2.2f);
		}				
	}
	
	public virtual void  Start  (){
		if (sceneType==0) {
			xOffset=5; 
		}
		if (sceneType==1) {			
			// On scene type 1 the sideways offset scales with mainControl's aspectMult, e.g. 3*1.5
			// = 4.5.
			float aspectMult = ( (mainControl) GameObject.FindWithTag("Main").GetComponent(typeof(mainControl)) ).aspectMult;
			xOffset=3*aspectMult; 
		}
	}
	
	public virtual void  Update  (){
		
		// The counter gains 25 per second and resets at 25, so the edge target swaps about once
		// per second.
		edgeCounter += Time.deltaTime*25; 
		if (edgeCounter>=25) {
			
			if (edgeGrowing) {
				edgeScaleTarget= new Vector3(1.15f,1,1.15f); 
				
			}else {
				edgeScaleTarget= new Vector3(0.9f,1,0.9f); 
			}
			
			edgeCounter=0; 
			edgeGrowing=!edgeGrowing; 
		}
		
		// Only 0.25*deltaTime of the gap is closed per frame, so the edge seldom reaches a target
		// before it swaps again; this gives a slow pulse.
		edgeHolder.transform.localScale=edgeHolder.transform.localScale+
		(edgeScaleTarget-edgeHolder.transform.localScale)*
		(Time.deltaTime*0.25f); 		
		
		Vector3 rot = edgeHolder.transform.localEulerAngles; rot.y=edgeHolder.transform.localEulerAngles.y+Time.deltaTime*10; edgeHolder.transform.localEulerAngles=rot;
		rot = sunMiddle.transform.localEulerAngles; rot.y=sunMiddle.transform.localEulerAngles.y-Time.deltaTime*65; sunMiddle.transform.localEulerAngles=rot;
		
		if (beamsOn) {
			beamScale+= 
			(beamScaleTarget-beamScale)*
			(Time.deltaTime*2); 
			
			// All beams share one eased beamScale, so they grow in step from (0.7,0.1,1) toward
			// (1.5,4,1).
			beamCycle (0); 		
		}
		
		if (sceneType==0) {
			// The sun stays at y = -3 whatever the camera's height; only x and z follow the
			// camera.
			transform.position=new Vector3(cam.transform.position.x+xOffset,-3,cam.transform.position.z+3.5f);
		}else {
			transform.position=new Vector3(cam.transform.position.x+xOffset,-3,cam.transform.position.z+3.25f);
		}
		
	}
	
	void  beamCycle  ( int com  ){
		
		for (int i=0;i<beams.Length;i++) {
			
			if (com==0) {
				Vector3 rot = beams[i].transform.localEulerAngles; rot.y=beams[i].transform.localEulerAngles.y+Time.deltaTime*6; beams[i].transform.localEulerAngles=rot;
				
				beams[i].transform.localScale=beamScale;
			}
			if (com==1) {
				beams[i].renderer.enabled=true; 
			}
		}
	}
	
	/// <summary>
	/// The beams are made visible before growth starts, so they appear at their small starting
	/// scale.
	/// </summary>
	public virtual void  startBeams  (){
		beamCycle (1); 
		beamsOn=true; 
	}
}
