/*
 * Runs one coin: it spins, eases its scale toward scaleTarget and drifts on a velocity that slowly
 * decays. setType picks a variant. Types 1 to 4 remove the collider; type 2 circles a fixed point;
 * type 4 gets the bubble texture, spins fast and then slows, and follows the player's x and z
 * during frenzy. kill shrinks the coin to zero. Types 0 and 4 are then hidden and marked dead, and
 * others are destroyed through mainControl.
 */
using UnityEngine;

[System.Serializable]
public class coinControl : MonoBehaviour {
	public GameObject coinCollectedObj;
	
	private bool levelFinishCoin = false;
	private bool fading = false;
	private Vector3 scaleTarget;
	private float spinSpeed = 75;
	private Transform twinkle;
	private int type = 0;
	
	private Vector3 rotPoint;
	private float rotCurrent;
	private float rotDist;
	private float rotSpeed;
	
	private float collectCD = 0;
	public bool canCollect = true;
	private bool dead = false;
	
	private Vector3 speed = Vector3.zero;
	
	public Texture bubbleCoinTex;
	
	public void Awake() {
		twinkle = transform.Find("PAR_twinkle");
		
		transform.localEulerAngles = new Vector3(90, 90, 90);
		float s = 2.15f;
		scaleTarget = new Vector3(s, s, s);
		// Starts at zero so Update grows the coin in toward scaleTarget.
		transform.localScale = Vector3.zero;
		speed = Vector3.zero;
	}
	
	public void setType(int com, int id) {
		type = com;
		
		if (com == 0) scaleTarget = new Vector3(2.5f, 2.5f, 2.5f);
		if (com == 1) {
			scaleTarget = new Vector3(3f, 3f, 3f);
			Destroy(this.collider);
		}
		
		if (com == 2) {
			Destroy(this.collider);
			
			((ParticleEmitter)twinkle.GetComponent(typeof(ParticleEmitter))).emit = false;
			scaleTarget = new Vector3(1f, 1f, 1f);
			
			rotPoint = transform.position;
			
			// Stars come in rings of ten: ids up to 10 use radius 1.5, 11 to 20 use 2.5 and 21 up
			// use 3.5, each ring slower. starNum times 36 spaces ten stars evenly. For example, id
			// 13 gives starNum 3, radius 2.5, speed 35 and start angle 108.
			int starNum = id;
			if (id <= 10) {
				rotDist = 1.5f;
				rotSpeed = 45;
			}
			if (id >= 11 && id <= 20) {
				starNum -= 10;
				rotDist = 2.5f;
				rotSpeed = 35;
			}
			if (id >= 21) {
				starNum -= 20;
				rotDist = 3.5f;
				rotSpeed = 25;
			}
			rotCurrent = (starNum*36);
			transform.Rotate(Vector3.up * id * 10);
			// Places the star on its orbit at once, not a frame later.
			updateRot();	
		}
		
		if (com == 3) {
			scaleTarget = new Vector3(2f, 2f, 2f);
			((ParticleEmitter)twinkle.GetComponent(typeof(ParticleEmitter))).emit = false;
			Destroy(this.collider);
			
		}
		
		if (com == 4) {
			Destroy(this.collider);
			scaleTarget = new Vector3(2.8f, 2.8f, 2.8f);
			spinSpeed = 350;
			this.renderer.material.mainTexture = bubbleCoinTex;	
		}
	}
	
	public void setSpeed(Vector3 force) {
		speed = force;
		speed.y = 0;
		
		canCollect = false;
		// The cooldown drops by 25 per second, so 5 gives about 0.2 seconds before the coin can be
		// collected.
		collectCD = 5;
	}
	
	public void Update() {
		if (!dead) {
			transform.Rotate(Vector3.up * Time.deltaTime * -spinSpeed);
			// Closes deltaTime times 6 of the gap each frame, about a tenth at 60 fps, so the
			// scale approaches the target but never lands on it exactly.
			transform.localScale = transform.localScale + (scaleTarget-transform.localScale) * (Time.deltaTime * 6);
			
			
			if (fading) {
				// The 0.08 threshold ends the fade, because the easing never reaches exactly zero.
				if (transform.localScale.x <= 0.08f) {
					if (type == 0 || type == 4) {
						this.renderer.enabled = false;
						dead = true;
					} else ((mainControl)GameObject.FindWithTag("Main").GetComponent(typeof(mainControl))).destroyObj(this.gameObject);
				}	
			}
			
			if (type == 2) updateRot();
			
			if (collectCD > 0) {
				collectCD -= Time.deltaTime*25;
				if (collectCD <= 0) {
					collectCD = 0;
					canCollect = true;
				}
			}
			
			if (type == 4) { //bubble
				// Eases the bubble's spin from its 350 start toward 50.
				spinSpeed += (50-spinSpeed) * (Time.deltaTime*0.75f);
				
				int frenzy = ((levelControl)GameObject.FindWithTag("GameController").GetComponent(typeof(levelControl))).frenzy;
				if (frenzy > 0) {
					
					Vector3 goToPos = GameObject.FindWithTag("Player").transform.position;
					Vector3 pos = transform.position;
					pos.x = goToPos.x;
					pos.z = goToPos.z;
					transform.position = pos;
					
				}
			}
		}
	}
	
	public void FixedUpdate() {
		// In FixedUpdate deltaTime is the fixed step; the velocity loses that step times 3 each
		// tick. setSpeed zeroes y, so the drift stays horizontal.
		speed += (Vector3.zero-speed) * (Time.deltaTime*3);
		transform.position = transform.position + speed * Time.deltaTime;
	}
	
	private void updateRot() {
		// Moves around rotPoint in the x-z plane at rotDist, keeping rotPoint's height.
		rotCurrent += Time.deltaTime * rotSpeed;
		float a = rotCurrent * Mathf.Deg2Rad;
		Vector3 p = Vector3.zero;
		p.x = rotDist * Mathf.Cos(a);
		p.z = rotDist * Mathf.Sin(a);
		transform.position = rotPoint + p;
	}
	
	public void kill() {
		// The fading guard makes repeated kill calls do nothing.
		if (!fading) {
			fading = true;
			((ParticleEmitter)twinkle.GetComponent(typeof(ParticleEmitter))).emit = false;
			scaleTarget = Vector3.zero;
			if (this.collider) Destroy(this.collider);
		}
	}
	
	/// <summary>
	/// Only spawns the collection effect at the coin's position; removing the coin is left to kill.
	/// </summary>
	public void collect() {
		Quaternion rotate = new Quaternion(0f, 0f, 0f, 0f);
		GameObject collectEffect = (GameObject)Instantiate(coinCollectedObj, transform.position, rotate);
	}
	
	public void Main() {}
}
