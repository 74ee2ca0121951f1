/*
 * Plays a defeated enemy's death. Type picks the child model, its animation and the scream text.
 * The body flashes between two textures, spins with its rigidbody's velocity, screams after 2.5
 * ticks and explodes at 37 ticks (about 1.5 s). setForce launches it.
 */
using UnityEngine;

[System.Serializable]
public class deadEnemyControl : MonoBehaviour
{
	/// <summary>
	/// Read in Awake to pick the model, so it must already hold its serialized value then.
	/// </summary>
	public int type;
	
	
	public Texture tex0;
	public Texture texFlash;
	
	
	public GameObject explodeObj;
	
	
	
	float lifeCounter = 0;
	
	/// <summary>
	/// 0 until the scream has played, so the scream happens once.
	/// </summary>
	int stateCurrent = 0;
	
	string screamColour = "yellow";
	string screamText = "MEOOOW!";
	
	
	float flashCounter = 0;
	bool flashOn = true;
	
	/// <summary>
	/// Number of flashes left. It drops each time tex0 comes back, giving three flashes before the
	/// texture stays on tex0.
	/// </summary>
	int flashTotal = 3;
	
	Transform meshHolder;
	
	GameObject lControl;
	
	
	void Awake()
	{	
		// Hover 5 up. Fix for floor 8.
		Vector3 temp2 = transform.position;
		// Height is forced to 5 whatever the spawn point was.
		temp2.y = 5;
		transform.position = temp2;
		
		
		lControl = GameObject.FindWithTag("GameController");
		
		if(type == 0)
		{
			meshHolder = transform.Find("bumbleCat/MESH_bumbleCat");
			transform.Find("bumbleCat").animation["fly"].speed = 0.2f;
		}
		if(type == 1)
		{
			transform.Find("tweet").animation["death"].speed = 1.6f;
			transform.Find("tweet").animation.CrossFade("death", 0.3f);
			
			
			Vector2 uvOffsetTemp = new Vector2(0,0);
			// Shifts the texture half its width along u.
			uvOffsetTemp.x = 0.5f;
			
			
			meshHolder = transform.Find("tweet/MESH_tweet");
			meshHolder.renderer.material.SetTextureOffset("_MainTex", uvOffsetTemp);
			
			
			screamText = "TWEEET!";
		}
		if(type == 2)
		{
			transform.Find("blowBall").animation.CrossFade("suck", 0.25f);
			transform.Find("blowBall").animation["suck"].speed = 3.5f;

			
			meshHolder = transform.Find("blowBall/MESH_blowBall");
			
			
			screamText = "OOWOAW!";
		}
		if(type == 3)
		{
			transform.Find("snapper").animation["attack"].speed = 3.5f;

		
			meshHolder = transform.Find("snapper/MESH_snapper");
			
			
			screamText = "VWOOOA!!";
		}
		
		// Every type starts on the flash texture, which matches flashOn starting true.
		meshHolder.renderer.material.mainTexture = texFlash;
	}
	
	// Add a force up and away from the floor.
	// com == true represents picked up from current state. false equals stomped.
	public void setForce(Vector3 force, bool com)
	{
		// When com is true, a base push of 30 along z is added to force*12. For example, force
		// (1,0,0) gives (12,0,30). When com is false, the base is dropped and a fixed tilt is
		// applied.
		Vector3 totalForce = new Vector3(0, 0, 30);
		
		

		if(!com)
		{
			totalForce = Vector3.zero;
			
			transform.localEulerAngles = new Vector3(245.0f, 180.0f, 0);
		}
	
		totalForce += force * 12;
		
		rigidbody.AddForce(totalForce);
	}
	
	// Update is called once per frame
	void Update ()
	{
		lifeCounter += Time.deltaTime * 25;
		// +
		if(stateCurrent == 0 && lifeCounter >= 2.5f)
		{
			stateCurrent = 1;
			
			
			GetComponent<soundControl>().playDist();
			
			
			lControl.GetComponent<levelControl>().createText(screamText, transform.position.x, transform.position.z + 0.65f, 0, 1.85f, 10, "middle", 14, screamColour, 0);
		}
		// -
		
	
		// Spin when dead.
		float velocityX = rigidbody.velocity.x;
		// Spin speed is the squared speed capped at 40, negated when moving toward negative x. For
		// example, velocity (-3,0,4) gives sqrMagnitude 25, so the spin speed is -25.
		float spinSpeed = rigidbody.velocity.sqrMagnitude;
		
		if(!(spinSpeed <= 40))
		{
			spinSpeed = 40;
		}
		
		if(!(velocityX >= 0))
		{
			spinSpeed *=-1;
		}
		
		
		if(type == 0)
		{
			transform.Rotate(transform.up * (Time.deltaTime * spinSpeed * 10));
		}
		
		if(type == 1)
		{
			transform.Rotate(transform.up * (Time.deltaTime * spinSpeed * -7));
		}
		
		if(type == 2)
		{
			// Type 2 writes euler z directly instead of rotating about an axis.
			float angleZ = transform.eulerAngles.z + ((spinSpeed * Time.deltaTime) * 10);
			
			Vector3 tempAngles = transform.eulerAngles;
			tempAngles.z = angleZ;
			
			transform.eulerAngles = tempAngles;
		}
		
		if(type == 3)
		{
			transform.Rotate(transform.forward * (Time.deltaTime * spinSpeed * -9));
		}
		
		// -
	
		// Life.
		if(lifeCounter >= 37)
		{
			Quaternion fxAngle;
			
			GameObject explosion;
			
			fxAngle = new Quaternion(0,0,0,0);
			// The explosion spawns at this position, then main removes this object.
			explosion = (GameObject)Instantiate(explodeObj, this.transform.position, fxAngle);
			
			
			// Destroy object.
			GameObject.FindWithTag("Main").GetComponent<mainControl>().destroyObj(this.gameObject);
		}
		// -
		
		// Flash texture.
		if(flashTotal > 0)
		{
			flashCounter += Time.deltaTime * 25;
			// Toggles every 2 ticks (0.08 s). Subtracting 2 instead of resetting keeps the
			// leftover time.
			if(flashCounter >= 2)
			{
				flashCounter -=2;
				
				flashOn = !flashOn;
				
				if(flashOn)
				{
					meshHolder.renderer.material.mainTexture = texFlash;
				}
				else
				{
					meshHolder.renderer.material.mainTexture = tex0;
					
					flashTotal --;
				}
			}
		}
		// -
	
	}
}
