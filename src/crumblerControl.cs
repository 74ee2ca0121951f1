/*
 * Runs a breakable physics object whose look depends on type: 0 builds a child flower and grass, 1
 * and 2 use a child mesh found by name, and 5 is set by rivalJelly. Awake sets up the visuals and
 * stores the starting pose. Update rolls or animates the object from its rigidbody velocity and
 * runs the countdowns for growth, spawn-time trigger mode and timed death. kill hides it and
 * spawns a spray, respawn restores it to the stored pose, and collisions spawn crumble particles
 * sized by speed and break it when the other object is tagged chainBall.
 */
using UnityEngine;

[System.Serializable]
public class crumblerControl : MonoBehaviour {
	
	public GameObject grassSway1Obj;
	public GameObject flowerPink1Obj;
	public GameObject flowerPink2Obj;
	
	public GameObject crumbleObj;
	public GameObject explodeSpray;
	
	public Texture twilightTex;
	public Texture twilightFlowerTex;
	public Texture twilightGrassTex;
	
	private Transform meshHolder;
	
	private bool flameGrow = true;
	private float flameCounter = 1;
	
	private GameObject flower;
	private GameObject grass;
	
	private GameObject cam;
	
	private Vector3 posInitial;
	private Quaternion rotInitial;
	
	private float animSpeed;
	
	public bool dead;
	public bool trueDeath;
	
	private Vector3 scaleTarget;
	private float spawnCD;
	private float lifeCounter;
	private float deathCounter;
	
	/// <summary>
	/// Awake also handles 2, which uses the child named MESH_candleFlame; rivalJelly sets 5, which
	/// shares the type 1 animation and mesh hiding.
	/// </summary>
	public int type = 0;
	//0 - flowers, 1 - jelly

	
	public virtual void  Awake (){
		cam = GameObject.FindWithTag("MainCamera");
		
		// Ceil of Random.value times 2 is 2 about half the time; only 2 flips types 0 and 2 by 180
		// degrees.
		int flipRand = (int) Mathf.Ceil(Random.value * 2);
		
		float resMult = 2.5f;
		float halfRes = resMult * 0.5f;
		if(type == 0) {
		Vector3 posLocal = transform.position;
			// Flower sits 0.625 ahead in z and the grass 0.375 ahead and 0.1 lower.
			posLocal.z += halfRes * 0.5f;
			
			int type2 = (int) Mathf.Ceil(Random.value * 2);
			if(type2 == 1) flower = (GameObject) Instantiate(flowerPink1Obj, posLocal, transform.rotation);
			else flower = (GameObject) Instantiate(flowerPink2Obj, posLocal, transform.rotation);
			
			flower.transform.parent = transform;
			
			flower.GetComponent<tileSetup>().canMerge = false;
			
			int type3 = (int) Mathf.Ceil(Random.value * 2);
			
			Vector3 grassPos = transform.position;
			grassPos.z += halfRes * 0.3f;
			grassPos.y -= 0.1f;
			grass = (GameObject) Instantiate(grassSway1Obj, grassPos, transform.rotation);
			float grassScale = grass.transform.localScale.x * 1.2f;
			Vector3 grassScaleNew = grass.transform.localScale;
			grassScaleNew.x = grassScale;
			grass.transform.localScale = grassScaleNew;
			// Parenting the grass to the flower makes the flower's aiming in Update turn the grass
			// too.
			grass.transform.parent = flower.transform;
			
			grass.GetComponent<tileSetup>().canMerge = false;
			
			
			int zone = GameObject.FindWithTag("GameController").GetComponent<levelControl>().zone;
			
			// Zone 4 swaps the body, grass and flower to their twilight textures.
			if(zone == 4){
			
				renderer.material.mainTexture = twilightTex;
				grass.renderer.material.mainTexture = twilightGrassTex;
				flower.renderer.material.mainTexture = twilightFlowerTex;
				
			}
		}
		
		if(type == 1){
			meshHolder = transform.Find("MESH_jellyBlob");
			
			Vector3 olt = transform.localEulerAngles;
			olt.x = 90;
			transform.localEulerAngles = olt;
		}
		
		
		if(type == 2) meshHolder = transform.Find("MESH_candleFlame");
		
		if(type == 0 || type == 2){
			if(flipRand == 2){
				Vector3 olt = transform.localEulerAngles;
				olt.z = 180;
				transform.localEulerAngles = olt;
			}
			
			Vector3 olt2 = transform.localEulerAngles;
			olt2.x = 347;
			transform.localEulerAngles = olt2;
			
		}
		
		// Stored after the flips and tilts above, so respawn returns to the adjusted pose rather
		// than the placed one.
		posInitial = transform.position;
		rotInitial = transform.rotation;
		
	}
	
	/// <summary>
	/// Grows from 0.1 to 2.8 over 20 ticks (0.8 seconds), stays a trigger for 8 ticks, and dies
	/// after 95 ticks (3.8 seconds).
	/// </summary>
	public virtual void  rivalJelly (){
		transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
		scaleTarget = new Vector3(2.8f, 2.8f, 2.8f);
		deathCounter = 95;
		lifeCounter = 20;
		collider.isTrigger = true;
		spawnCD = 8;
		type = 5;
	}
	
	public virtual void  Update (){
		if(lifeCounter > 0){
			lifeCounter -= Time.deltaTime * 25;
			// Eases 5 × deltaTime of the gap each frame, then snaps to the target when the count
			// ends.
			transform.localScale = transform.localScale + (scaleTarget-transform.localScale) * (5 * Time.deltaTime);
			
			if(lifeCounter <= 0){
				lifeCounter = 0;
				transform.localScale = scaleTarget;
			}
		}
		
		if(spawnCD > 0){
			spawnCD -= Time.deltaTime * 25;
			if(spawnCD <= 0){
				spawnCD = 0;
				collider.isTrigger = false;
			}
		}
		
		if(deathCounter > 0){
			deathCounter -= Time.deltaTime * 25;
			if(deathCounter <= 0){
				deathCounter = 0;
				trueDeath = true;
				kill(true);
				// Timed death kills with sound and then reports to levelControl with
				// crumblerCycle(2).
				GameObject.FindWithTag("GameController").GetComponent<levelControl>().crumblerCycle(2);
			}
		}
		
		
		Vector3 lookPos;
		
		float rollFromX;
		float rollFromZ;
		
		if(type == 0 || type == 2){
			// The two steps together add (vz − vx) × 0.25 degrees of roll per frame; moving at x
			// 4, z 0 turns it by -1 degree each frame.
			rollFromX = transform.localEulerAngles.z - rigidbody.velocity.x*0.25f;
			Vector3 olt = transform.localEulerAngles;
			olt.z = rollFromX;
			transform.localEulerAngles = olt;
			
			rollFromZ = transform.localEulerAngles.z + rigidbody.velocity.z*0.25f;
			Vector3 olt2 = transform.localEulerAngles;
			olt2.z = rollFromZ;
			transform.localEulerAngles = olt2;
		}
		
		if(type == 0){
		
			// Aims the flower at a point at height 25 and 5 units ahead along the body's forward,
			// then turns it 180 degrees about its own z.
			lookPos = flower.transform.position;
			lookPos.y = 25;
			lookPos += transform.forward * 5;
			
			flower.transform.LookAt(lookPos);
			
			float flowerZ = flower.transform.localEulerAngles.z+180;
			Vector3 flt = flower.transform.localEulerAngles;
			flt.z = flowerZ;
			flower.transform.localEulerAngles = flt;
		
		}
		
		float animSpeedTarget;
		
		if(type == 1 || type == 5){
			
			// Faster motion plays the idle clip faster, capped at 1: a speed of 2 gives 4 × 0.08 +
			// 0.31 = 0.63, and motion toward -x makes it negative, so the clip plays backward.
			animSpeedTarget = (rigidbody.velocity.sqrMagnitude * 0.08f) + 0.31f;
			if(animSpeedTarget > 1) animSpeedTarget = 1;
			if(rigidbody.velocity.x < 0) animSpeedTarget *= -1;
			
			animSpeed += (animSpeedTarget - animSpeed) * (2 * Time.deltaTime);
			
			animation["idle"].speed = animSpeed;
			
		}
		
		if(type == 2){
			// Flame length swings between about 0.85 and 1.15 at 4 units per second, reversing at
			// each bound.
			if(flameGrow) {
				flameCounter += Time.deltaTime*4;
				if(flameCounter >= 1.15f) flameGrow = false;
			} else {
				flameCounter -= Time.deltaTime*4;
				if(flameCounter <= 0.85f) flameGrow = true;
			}
			
			Vector3 olt = meshHolder.transform.localScale;
			olt.z = flameCounter;
			meshHolder.transform.localScale = olt;
		}
	}
	
	public virtual void  kill ( bool com  ){
		// Only acts once while alive; com false strips the spray's audio so the break is silent.
		if(!dead){
			GameObject spray = (GameObject) Instantiate(explodeSpray, transform.position, transform.rotation);
			
			if(!com) Destroy(spray.audio);
			
			dead = true;
			
			// Being a trigger stops further collisions while dead; respawn turns this back off.
			collider.isTrigger = true;
			
			if(type == 0 || type == 2) renderer.enabled = false;
			
			if(type == 0){
				flower.renderer.enabled = false;
				grass.renderer.enabled = false;
			}
			
			if(type == 1 || type == 2 || type == 5) meshHolder.renderer.enabled = false;
		}
	}
	
	public virtual void  respawn (){
		if(dead){
			if(type == 0 || type == 2) renderer.enabled = true;

			if(type == 0){
				flower.renderer.enabled = true;
				grass.renderer.enabled = true;
			}
			
			if(type == 1 || type == 2 || type == 5) meshHolder.renderer.enabled = true;

			collider.isTrigger = false;
			
			dead = false;
		}
		
		// Velocity and pose are reset even when the object was not dead.
		rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;
		transform.position = posInitial;
		transform.rotation = rotInitial;
	}
	
	public virtual void  OnCollisionEnter ( Collision col  ){
		Vector3 pos = new Vector3();
		// Each contact with a rigidbody averages m with the other body's squared speed, so with
		// own 10, other 2 and two contacts m goes 6, then 4.
		float m = rigidbody.velocity.sqrMagnitude;
		
		foreach(ContactPoint contact in col.contacts){
			pos = contact.point;
			
			if(col.rigidbody){
				m *= 0.5f;
				m += col.gameObject.rigidbody.velocity.sqrMagnitude * 0.5f;
			}
		}
		
		// Crumble effect appears at the last contact point, raised to y 5.
		pos.y = 5;
		
		GameObject c = (GameObject) Instantiate(crumbleObj, pos, transform.rotation);
		// A speed of 3 gives 9 × 0.1 = 0.9, within the 0.7 to 1.5 clamp, and a particle life of
		// 0.675.
		float size = (rigidbody.velocity.sqrMagnitude*0.1f);
		if(size < 0.7f) size = 0.7f;
		if(size > 1.5f) size = 1.5f;
		
		c.GetComponent<particleControl>().setSize(size, true);
		c.GetComponent<particleControl>().setLife(size * 0.75f);
		
		GetComponent<soundControl>().playImpact(m);
		
		// A chainBall hit breaks it with sound and shakes the camera.
		if(col.gameObject.tag == "chainBall"){
			kill(true);
			GameObject.FindWithTag("MainCamera").GetComponent<camControl>().shake(6);
		}
		
	}
	
	public virtual void Main() {}
}
