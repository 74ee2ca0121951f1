using UnityEngine;

/// <summary>
/// dead goes 0 while being eaten, 1 while hidden and counting, and 2 once levelControl has been
/// told.
/// </summary>
[System.Serializable]
public class jellyfishControl: MonoBehaviour {

	private float rotOffset;
	private float rotOffsetTarget;
	private float rotCounter;
	private int rotState;
	private Vector3 posTarget;
	private Vector3 scaleTarget;
	
	private Quaternion rotTarget;
	private float blinkCounter;
	private float blinkCD;
	private int blinkLimit;
	
	private Transform meshHolder;
	private Transform animHolder;
	private Transform jellyWave;
	
	public bool consumed;
	
	private GameObject player;
	private float munchCounter = 10;
	public int dead;
	public int ID;
	private Vector3 speed;
	private float collectCD;
	
	
	public bool canCollect = true;
	
	//specials
	public bool isSpeed;
	public Texture speedTex;
	public void Awake () {
	
		speed = Vector3.zero;
	
		animHolder = transform.Find("jellyfish");
		meshHolder = transform.Find("jellyfish/MESH_jellyfish");
		jellyWave = transform.Find("jellyWave");
	
		//lower 25 degrees
		Vector3 angles = transform.localEulerAngles; 
		// 335 degrees is a pitch of -25.
		angles.x = 360-25;  
		transform.localEulerAngles = angles;
		
		//intigal color
		Color waveColor = new Color(0.07f, 1.0f, 0.0f, 1.0f);
		jellyWave.renderer.material.SetColor ("_EmisColor", waveColor);
		
		setBlinkLimit();
	}
	
	public void setType(int com) {
	
		jellyWave.renderer.enabled = false;
		
		//0 = boss ish scaling 
		if(com == 0) transform.localScale *= 1.35f;
	
	}
	
	public void speedChange() {
			
			//change mesh
			meshHolder.renderer.material.mainTexture = speedTex;
			
			//change vars
			isSpeed = true;
			
			//blob anim speed 2.0
			animHolder.animation["idle"].speed = 2.0f;
	}
	 
	public void FixedUpdate() {
	
		//cd to be collected
		if(collectCD > 0) {
			// 5 units is 0.2 s before it can be collected again.
			collectCD -= Time.deltaTime * 25;
			
			if(collectCD <= 0) {
				collectCD = 0;
				canCollect = true;
			}
		
		}
	
		if(!consumed) { //if its free to do the movements
				
			//push speed until 0
			speed += (Vector3.zero - speed)*(Time.deltaTime*3);
			
			//move
			transform.position += speed * Time.deltaTime; 
			
			//rot anim to flick up and down (because it looks cool)
			rotCounter += Time.deltaTime * 25;
			
			// The states cycle 0 to 1 to 2 to 0: rest 75 units (3 s), tilt up for 35 (1.4 s), tilt
			// down for 35.
			if(rotState == 0 && rotCounter >= 75) {
				rotOffsetTarget = 1;
				rotState = 1;
				rotCounter = 0;
			}
			
			if(rotState == 1 && rotCounter >= 35) {
				rotOffsetTarget = -1;
				rotState = 2;
				rotCounter = 0;
			}
			
			if(rotState == 2 && rotCounter >= 35) {
				rotOffsetTarget = 0;
				rotState = 0;
				rotCounter = 0;
			}
			
				//slowly move towards target
				rotOffset += (rotOffsetTarget - rotOffset)*(Time.deltaTime*1.8f);
				
				//apply the rot wiggle
				Vector3 angles = transform.localEulerAngles; 
				// rotOffset eases within -1..1, so the roll stays within plus or minus 40 degrees.
				angles.z = rotOffset * 40;
				transform.localEulerAngles = angles;
			
			//blink blink
			
			if(blinkCD == 0){	
			
				// This only runs while blinkCD is exactly 0. The countdown below clamps it to 0,
				// so that value is reached.
				blinkCounter += Time.deltaTime * 25;
				
				if(blinkCounter >= blinkLimit) {
					//blink
					blinkCounter = 0;
					// Eyes stay shut for 5 units, 0.2 s.
					blinkCD = 5;
					//close eyes
					changeEye(1);
					setBlinkLimit();
				}
			}
			
			if(blinkCD > 0) {
				blinkCD -= Time.deltaTime * 25;
				
				if(blinkCD <= 0) {
					blinkCD = 0;
					//open eyes
					changeEye(0);
				}
			
			}
			
		}else if(dead == 0){ //if consumed - move towards player replacing animation jellyControl
			
			//get rot to face player			
			rotTarget = Quaternion.LookRotation(player.transform.position - transform.position);
			// rotTarget needs player, which consume() sets.
			transform.rotation = Quaternion.Slerp(transform.rotation, rotTarget, Time.deltaTime*4.5f);
			
			//move local towards 0
			
			posTarget = new Vector3(0, -0.197f, 0.564f);
			
			//jelly munch sound
			munchCounter += Time.deltaTime * 25;
			
			// munchCounter starts at 10, so the first NOM fires on the first step, then every 8
			// units (0.32 s).
			if(munchCounter >= 8 && player) { //reset
				
				//play sound
				GetComponent<soundControl>().playDist();
				
				munchCounter = 0;
				
				//rnd spawn pos infront of player
				Vector3 tempRndPos = player.transform.position + player.transform.forward * 0.75f;
				// Ceil gives 0..100, so the offset is -50..50 times 0.03, within 1.5 either way.
				tempRndPos.x += (Mathf.Ceil(Random.value*100)-50)*0.03f;
				tempRndPos.z += (Mathf.Ceil(Random.value*100)-50)*0.03f;
				
				//text spawn
				GameObject.FindWithTag("GameController").GetComponent<levelControl>().createText("NOM", tempRndPos.x, tempRndPos.z, 0, 1.3f, 22, "middle", 15, "green", 0);
				
			}
			
			// This is local to the player, because consume() parents this object to the player.
			transform.localPosition = transform.localPosition + (posTarget - transform.localPosition)*(Time.deltaTime*6);
			
			//shrink
			scaleTarget = new Vector3(0.3f, 0.3f, 0);
			// z heads to 0 while x and y stop at 0.3, so z is the axis checked for hiding.
			transform.localScale = transform.localScale + (scaleTarget - transform.localScale)*(Time.deltaTime*3.25f);
			
			//respawn
			if(transform.localScale.z < 0.1f) {
				//hide
				meshHolder.renderer.enabled = false;
				transform.Find("munchBubbles").GetComponent<ParticleEmitter>().emit = false;
				//tell jellyControl to c yall in 25
				dead = 1;
				// The count restarts at 10 and goes to 40, so 30 units (1.2 s) pass before dead
				// becomes 2.
				munchCounter = 10;
				
			
			}
		
		
		}else{//respawn
			
			//counter
			munchCounter += Time.deltaTime * 25;
			
			if(munchCounter >= 40) {
				dead = 2;
				GameObject.FindWithTag("GameController").GetComponent<levelControl>().jellyfishCycle(0);
			}
			
		}
		
	}
	
	private void setBlinkLimit() {
		// Random.value is within 0..1, so the limit is 35..50 units (1.4 to 2 s).
		blinkLimit = (int)(Mathf.Ceil(Random.value*15) + 35);
	}
	
	private void changeEye(int com) {
		Vector2 tempV = new Vector2(0,0);
	
		// The closed-eye art sits at half the texture width.
		if(com == 1) tempV.x = 0.5f; //change location to eye closed
		meshHolder.renderer.material.SetTextureOffset ("_MainTex", tempV);
	
	}
	
	public void setSpeed(Vector3 force) {
		speed = force;
		// Zeroing y keeps the push horizontal. Collection stays locked for 5 units.
		speed.y = 0;
		canCollect = false;
		collectCD = 5;
	}
	
	public void kill() {}
	
	public void consume() {
		consumed = true;
		player = GameObject.FindWithTag("Player");
		player.GetComponent<playerControl>().startMunch(isSpeed);
		
		Transform tempT = transform;
		// Needs an object tagged Player. After parenting, position targets are relative to it.
		tempT.parent = player.transform;
		
		//start munch noise
		animHolder.audio.Play();
		
		//close eye
		changeEye(1);
		
		//turn off wave animations
		jellyWave.GetComponent<ParticleEmitter>().emit = false;
		
		//turn on bubbles
		transform.Find("munchBubbles").GetComponent<ParticleEmitter>().emit = true;
	
		//speed up blob anim
		animHolder.animation["idle"].speed *= 2.5f;
	
	}
}
