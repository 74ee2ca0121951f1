/*
 * Drives a jelly obstacle that grows in from a small scale, steps its texture through eight frames
 * and eases its idle animation speed back toward a resting value. Collisions spike that animation
 * speed and play an impact sound scaled by the other body's squared speed. A hit from a
 * "dragon"-tagged object hides it, spawns a spray, shakes the camera and slows the dragon. While
 * hidden, a counter runs until respawn restores it, so kill and respawn must stay matched on
 * renderer, collider and scale.
 */
using UnityEngine;
	
[System.Serializable]
public class jellyPyramidControl: MonoBehaviour {

	public GameObject crumbleObj;
	public GameObject explodeSpray;

	private float blobAnimSpeedTarget = 0.5f;
	private float blobAnimSpeed = 0.25f;
	private Transform meshHolder;
	
	private Transform animHolder;
	private int frame;
	private float frameCounter;
	
	private static int frameLimit = 8;
	private static int rowX = 8;
	private float shiftMult;
	private float respawnCounter;
	
	private bool dead;
	
	private Vector3 scaleTarget;
	
	private float lifeCounter = 10;
	public void Awake() {
	
		scaleTarget = new Vector3(3, 3, 3);
		
		animHolder = transform.Find("jellyPyramid");
		animHolder.animation["idle"].speed = blobAnimSpeed;
		
		meshHolder = transform.Find("jellyPyramid/MESH_jellyPyramid");
		
		// Each frame takes 1/8 of the texture width, so shiftMult is 0.125 and frame 3 offsets the
		// texture by 0.375.
		shiftMult = 1f / rowX; 		
	}
	
	
	public void setType(int com) {
	
		int newAngle = com * 90;
		Vector3 angles = transform.localEulerAngles; 
		angles.y = newAngle;
		transform.localEulerAngles = angles;
		
		// Pushes the object 1.25 units back along its new facing, so it must follow the rotation
		// above; com 1 faces 90 degrees.
		transform.position -= transform.forward * 1.25f;	
		
	}
	
	public void Update() {
	
		if(lifeCounter > 0) {
		
			// Counts 25 units per second, so the 10-unit grow phase lasts 0.4 seconds, and the end
			// snaps scale exactly to scaleTarget.
			lifeCounter -= Time.deltaTime * 25;
			
			transform.localScale = transform.localScale + (scaleTarget - transform.localScale)*(Time.deltaTime * 5);
			
			if(lifeCounter <= 0) {
				
				lifeCounter = 0;
				transform.localScale = scaleTarget;
				
			}			
			
		}
		
		if(!dead) {
			frameCounter += Time.deltaTime * 25;
			
			if(frameCounter >= 1.5f) {
				frameCounter = 0;
				frame++;
				
				if(frame == frameLimit) frame = 0;
				
				drawFrame();
			}
			
			blobAnimSpeed = blobAnimSpeed + ((blobAnimSpeedTarget - blobAnimSpeed) * (Time.deltaTime * 3)); 
			animHolder.animation["idle"].speed = blobAnimSpeed;
		}else{
			
			respawnCounter += Time.deltaTime * 25;
			
			// 70 units at 25 per second keeps it hidden for 2.8 seconds.
			if(respawnCounter >= 70) respawn();
			
		}
		
	}
	
	private void respawn() {
			respawnCounter = 0;
			dead = false;
			meshHolder.renderer.enabled = true;
			collider.enabled = true;
			lifeCounter = 10;
			transform.localScale  = new Vector3(0.15f, 0.15f, 0.15f);
	}
	
	private void drawFrame() {
		
		Vector2 tempV = Vector2.zero;
		
		tempV.x = (frame % rowX) * shiftMult;
		
		meshHolder.renderer.material.SetTextureOffset("_MainTex", tempV);
	}
	 
	public void OnCollisionEnter(Collision col) {
	
		float force = 0;
		foreach(ContactPoint contact in col.contacts) {
			
			// Every contact reads the same body, so force ends as that body's squared speed.
			force = col.gameObject.rigidbody.velocity.sqrMagnitude;
			
			blobAnimSpeed = force * 1.5f;
		}
		
		GetComponent<soundControl>().playImpact(force);
		
		//hit dragon!
		if(col.gameObject.tag == "dragon") {
		
			kill();
			
			//shake
			GameObject.FindWithTag("MainCamera").GetComponent<camControl>().shake(6);
			
			col.gameObject.GetComponent<dragonControl>().speed *= 0.82f;
			
		}
		
	}
	
	private void kill() {
		
		Vector3 tempSpawnPos = transform.position;
		tempSpawnPos += transform.forward * 2.2f;
		GameObject tempSpray = (GameObject)Instantiate(explodeSpray, tempSpawnPos, transform.rotation);
		dead = true;
		collider.enabled = false;
		meshHolder.renderer.enabled = false;
		transform.localScale  = new Vector3(0.15f, 0.15f, 0.15f);
	}
}
