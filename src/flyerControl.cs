using UnityEngine;

[System.Serializable]
public class flyerControl : MonoBehaviour
{
	
	public Texture tex1;
	public Texture tex2;
	public GameObject hairBallObj;
	
	private int id;
	
	// cat flyers in straight mode are either stationary, or moving (horizontally or vertically) between 2 limiting edge values.
	private float edge1;
	private float edge2;
	private int dirX;
	private int dirZ;
	private float rotZOffset = 0.62f;  // on some reason, rotating the flyer along the X axis causes the Y axis to tilt, causing the flyer to veer slightly leftwards
	private float moveSpeed = 1.35f;
	
	private Vector3 targetPos;
	private Vector3 posInitial;
	private Quaternion targetRotation;
	private float rotationSpeed = 2.0f;
	
	private GameObject player;
	private float rotX;
	private float rotY;
	
	// check if the flyer moves along the z axis
	private bool verticle;
	// check if a player actually exists first
	private bool playerExists; 
	
	// check if it is rotating around a given point
	private bool circular = false;
	private float circleDist = 0.0f;
	private Vector2 circlePoint;
	private int circleDir; // 0 = clockwise, 1 = anticlock
	private float circleAngle;
	private float angleCurrent;
	private Vector3 velo;
	
	// check if it is doing sin path
	private bool weaving = false;
	private int weaveDir = 1;
	private float weaveOffset = 0.0f;
	
	// check if it is in shooting mode
	private bool shooter;
	
	// has this flyer been shot?
	public bool alive = true;
	
	// the target scale of the flyer
	private Vector3 scaleTarget;
	private float scaleCounter = 0.0f;	// the counter counting up the frames during the scale animation when the enemy is shot
	
	public virtual void Awake()
	{
		scaleTarget = new Vector3(1.72f,1.72f,1.72f);
		targetPos = transform.position;
		posInitial = targetPos;
		Vector3 angles = transform.localEulerAngles;
		angles.x = 270;
		transform.localEulerAngles = angles;
		angles = transform.localEulerAngles;
		angles.y = 180;
		transform.localEulerAngles = angles;
		targetRotation = transform.rotation;
		meshHolder = transform.Find("bumbleCat/MESH_bumbleCat");
	}
	
	[System.NonSerialized]
	private static float weaveSpeed = 1.6f;
	
	// the movement calculations are handled here
	public virtual void Update()
	{
		if(alive)
		{
			// animating the appearance
			if(scaleCounter < 25)
			{
				// scaleCounter rises 25 per second, so the grow-in lasts about one second while
				// the scale eases toward scaleTarget; it then snaps exactly to scaleTarget.
				scaleCounter += Time.deltaTime * 25;
				transform.localScale = transform.localScale + (scaleTarget - transform.localScale) * (Time.deltaTime*6.5f);
				if(scaleCounter >= 25)
				{
					transform.localScale = scaleTarget;
				}
			}		
			// check which movement type it is doing
			if(weaving)
				updateMoveWeave();
			// Weaving runs alongside straight movement: weaving drives targetPos on one axis while
			// updateMoveStraight drives the other. Circular movement replaces straight movement.
			if(circular)
				updateMoveCircle(0);
			else
				updateMoveStraight();
				
				
			// check if its in shooting mode
			if(shooter)
				updateShoot();

			if(faceCounter > 0)
			{
				faceCounter -= Time.deltaTime * 25;
				if(faceCounter <= 0)
				{
					faceCounter = 0;
					changeFace(0);
				}					
			}
		}

	}
	
	private float shotCounter = 0.0f;	// counter for the shot launch
	private float shotLimit = 100.0f;	// the limit for the shot
	// shooting movement
	private int shotForce = 3;	// releasing force mod
	private float faceCounter = 0;			// counter for flushing the red face back to the natural face
	private int faceCurrent; 		// the current face type
	private Transform meshHolder;

	private void updateShoot()
	{
		if(playerExists)
		{		
			// face towards the player
			if(player.transform.position.x > transform.position.x)
				dirX = 1;
			else 
				dirX = -1;
			
			// measure the dist between the player and the origin
			float dist = Vector3.Distance(player.transform.position,posInitial);
			
			// The range is measured from the spawn point posInitial, not the current position, so
			// the player's distance from spawn decides when the flyer shoots.
			if(dist<20) // 20 is the threshold
			{
				
				shotCounter += Time.deltaTime * 25;
				if(shotCounter>=shotLimit)
				{
					Vector3 releasePoint = transform.position + (transform.forward * 0.8f);	// point just in front of the flyer
					GameObject tempS = (GameObject) Object.Instantiate(hairBallObj,releasePoint,new Quaternion(0,0,0,0));
					// launch the ball
					hairBallControl tempH = (hairBallControl)tempS.GetComponent(typeof(hairBallControl));
					tempH.launch(transform.forward,shotForce,playerExists,0);
					changeFace(1);
					// At 25 counts per second, 8 keeps the shot face for 0.32 s before Update
					// restores face 0.
					faceCounter = 8;
					shotCounter = 0;
					setShotLimit();
				}
			}		
		}
		// target rotation upon facing the player
		float rotXFinal = dirX * -0.35f;
		rotX += (rotXFinal - rotX) * (Time.deltaTime * 0.75f);
		Quaternion temp = transform.rotation;
		temp.x = rotX;
		transform.rotation = temp;
	}
	
	private void setShotLimit()
	{
		// Ceil(0..1 * 150) gives 0..150, so the limit is (250..400) * 0.38 = 95..152 counts. At 25
		// counts per second that is about 3.8 to 6.1 seconds.
		shotLimit = (Mathf.Ceil(Random.value*150)+250) * 0.38f;	// randomize the delay before the next shot
	}
	
	// stationary / straight movement
	private void updateMoveStraight()
	{			
		// move along z-axis till reach extreme, backward till reach extreme, and so on			
		if(verticle)
		{
			targetPos.z = targetPos.z + moveSpeed*dirZ*Time.deltaTime;
			if(targetPos.z > edge1 && dirZ == 1)
			{
				dirZ = -1;
			}		
			if(targetPos.z < edge2 && dirZ == -1)
			{
				dirZ = 1;
			}			
		}
		// move along x-axis
		else
		{
			targetPos.x = targetPos.x + moveSpeed*dirX*Time.deltaTime;
			if(targetPos.x < edge1 && dirX == -1)
			{
				dirX = 1;
			}	
			if(targetPos.x > edge2 && dirX == 1)
			{
				dirX = -1;
			}
		}		
		
		// transition the ball from its current position to its target position
		transform.position = transform.position + (targetPos - transform.position) * (Time.deltaTime*1.0f);
		
		// rotate the flyer according to the dir it is facing
		if(verticle)
		{
			float rotYFinal = dirZ * 0.25f;
			rotY += (rotYFinal - rotY) * (Time.deltaTime * 0.75f);
			Quaternion temp = transform.rotation;
			temp.y = rotY-rotZOffset;	// add on arbitrary negative value due to weird issue!!!!
			transform.rotation = temp;
		}
		else
		{
			float rotXFinal = dirX * -0.5f;
			rotX += (rotXFinal - rotX) * (Time.deltaTime * 0.75f);
			Quaternion temp = transform.rotation;
			temp.x = rotX;
			transform.rotation = temp;
		}
	}
	
	// zig-zagging / weaving movement
	private void updateMoveWeave()
	{
		// the x offset from the positions' initial x pos
		weaveOffset += Time.deltaTime * weaveSpeed * weaveDir;
		if(weaveDir == 1)	//    D > I
		{
			// weaveOffset bounces between -2.7 and 2.7 around posInitial from Awake.
			if(weaveOffset >= 2.7f)
				weaveDir = -1;
		}
		else // D < I
		{
			if(weaveOffset <= -2.7f)
				weaveDir = 1;
		}		

		
		if(verticle)	// along x axis
		{
			targetPos.x = posInitial.x + weaveOffset;
			float rotXFinal = weaveDir * -0.5f;
			rotX += (rotXFinal - rotX) * (Time.deltaTime * 0.75f);
			Quaternion temp = transform.rotation;
			temp.x = rotX;
			transform.rotation = temp;
		}
		else	// along z axis
		{
			targetPos.z = posInitial.z + weaveOffset;
			float rotYFinal = weaveDir * 0.25f;
			rotY += (rotYFinal - rotY) * (Time.deltaTime * 0.75f);
			Quaternion temp = transform.rotation;
			temp.y = rotY-rotZOffset;	// add on arbitrary negative value due to weird issue!!!!
			transform.rotation = temp;
		}
		
	}
	
	// rotating around a point
	// com decides whether it's for movement (0) or initialization (1)
	private void updateMoveCircle(int com){	
		// calculte the x any z positions of the flyers according to its angle
		float angleRad = circleAngle * Mathf.Deg2Rad;	 
		float x = circleDist * Mathf.Cos(angleRad);
		float z = circleDist * Mathf.Sin(angleRad);
		
		// rotate it in the required angle to face its direction; 0.07 = sensitivity factor, and rotZOffset is the arbitrary temporary fix
		float rotYFinal = z * 0.07f - rotZOffset;
		Quaternion temp = transform.rotation;
		temp.y = rotYFinal;
		transform.rotation = temp;
		// and tilt it towards the arc
		float rotXFinal2 = x * -0.09f;
		Quaternion temp2 = transform.rotation;
		temp2.x = rotXFinal2;
		transform.rotation = temp2;	// 0.09 = sensitivity factor
	
		// circlePoint.y holds the world z coordinate of the centre.
		targetPos.x = x + circlePoint.x;
		targetPos.z = z + circlePoint.y;
		
		// during movement
		if(com == 0)
		{
		// transition the ball from its current position to its target position
			transform.position = transform.position + (targetPos - transform.position) * (Time.deltaTime*1.0f);			
			// moveSpeed is read here as degrees per second. setType sets it to 20, so a full
			// circle takes 18 seconds.
			circleAngle += moveSpeed * circleDir * Time.deltaTime;
		}
		// at initialization
		else
		{
			transform.position = targetPos;
		}
	}
	
	public virtual void setType(int evCurrent, int qCurrent, float tileSize, int frenzy)
	{	
		
		int v = evCurrent;
		int q = qCurrent;
		
		if(frenzy > 0)
		{
			// In frenzy the collider becomes a trigger, so flyers register contact without
			// physically blocking.
			collider.isTrigger = true;
		}				

		// making the typical 3 tiles
		float halfTile = tileSize*0.5f;	// used to offset the flyer to match the arcs

		// q below 5 is a moving flyer: v 0-2 moves along z, 3-5 along x, 6-11 does the same with
		// weaving, and 12-19 circles. Any other q makes a shooter.
		if(q < 5)
		{
			// checking if the arc is determined to be weaving
			if(v >= 6 && v <=11)
			{
				weaving = true;
				if(q==1)
					weaveDir = -1;
			}
			
			if(v<12)	// normal flyer type
			{					
				// determine whether is it going up/down or left/right			
				if(v>=0&&v<=2 || v>=6&&v<=8)	// verticle
				{
					verticle = true;
				}
				
				// determine the type
				// along x
				if(!verticle)
				{
					if(v==3 || v==9)	// 3 tiles
					{		
						// Example: tileSize 2 and x 10 give edges 8 and 12. The span is 3 tiles
						// counting the starting tile.
						edge1 = transform.position.x-tileSize;
						edge2 = transform.position.x+tileSize;
					}
					else if(v==4 || v==10) // 5 tiles
					{
						edge1 = transform.position.x-tileSize*2;
						edge2 = transform.position.x+tileSize*2;
					}
					else if(v==5 || v==11)	// 7 tiles
					{
						edge1 = transform.position.x-tileSize*3;
						edge2 = transform.position.x+tileSize*3;
					}						

					if(q == 0)
						dirX = -1;
					else
						dirX = 1;					
				}
				// along z
				else
				{
					if(v==0 || v==6)	// 3 tiles
					{		
						edge1 = transform.position.z+tileSize;
						edge2 = transform.position.z-tileSize;
					}
					else if(v==1 || v==7) // 5 tiles
					{
						edge1 = transform.position.z+tileSize*2;
						edge2 = transform.position.z-tileSize*2;
					}
					else if(v==2 || v==8)	// 7 tiles
					{
						edge1 = transform.position.z+tileSize*3;
						edge2 = transform.position.z-tileSize*3;
					}						

					if(q == 0)
						dirZ = 1;
					else
						dirZ = -1;										
				}
			}
			// circling flyers
			else
			{
				circular = true;
				// start by determining the circling dist
				if(v>=12 && v<=15)	// big circling
					circleDist = tileSize + halfTile;
				else
					circleDist = 2*tileSize;
					
				// determine the circling arc center point
				circlePoint = new Vector2(transform.position.x,transform.position.z);
				// type 1
				if(v==12)
				{
					// Each start angle puts the first target back on the spawn point, offset by
					// halfTile for types 12 to 15. For v 12: angle 270 gives x 0 and z
					// -circleDist, so the target is spawn + (halfTile, 0).
					circlePoint.x += halfTile;
					circlePoint.y += circleDist;
					circleAngle = 270;
				}
				else if(v==13)
				{
					circlePoint.x += circleDist;
					circlePoint.y -= halfTile;		
					circleAngle = 180;					
				}
				else if(v==14)
				{
					circlePoint.x -= halfTile;
					circlePoint.y -= circleDist;
					circleAngle = 90;					
				}
				else if(v==15)
				{
					// circleAngle keeps its default of 0 for v 15 and 19. Cos 0 = 1 puts the flyer
					// at circleDist along x, which cancels the centre offset.
					circlePoint.x -= circleDist;
					circlePoint.y += halfTile;					
				}
				// type 2
				else if(v==16)
				{
					circlePoint.y += circleDist;	
					circleAngle = 270;					
				}
				else if(v==17)
				{					
					circlePoint.x += circleDist;		
					circleAngle = 180;					
				}
				else if(v==18)
				{					
					circlePoint.y -= circleDist;	
					circleAngle = 90;					
				}
				else if(v==19)
					circlePoint.x -= circleDist;

					
				// lastly, determine clockwise or anticlockwise
				if(q == 0)	// anticlock
					circleDir = -1;		
				else
					circleDir = 1;
					
				moveSpeed = 20.0f;
				
				// initialize the thing first
				updateMoveCircle(1);
				
			}							
		}			
					
		// making the shooter flyer : straight moving but shoots
		else
		{
			rotZOffset = 0.5f;	// adjusting the x rotation
			shooter = true;
			verticle = true;
			// A shooter only drifts half a tile either way along z.
			edge1 = transform.position.z+halfTile;
			edge2 = transform.position.z-halfTile;
			if(q == 5)
				dirZ = 1;
			else
				dirZ = -1;
			
			setShotLimit();
		}				
	}
	
	/// <summary>
	/// Callers must keep the edge convention used by updateMoveStraight: in z mode edge1 is the
	/// upper bound.
	/// </summary>
	public virtual void setEdge(float xx, int com)
	{
		// com 0 = edge 1 set
		if(com == 0)
			edge1 = xx;
		else
			edge2 = xx;
	}
	
	private void changeFace(int com)
	{
		Texture t = null;
		// Only 0 and 1 map to a texture. faceCurrent records the last requested face.
		if(com == 0)
			t = tex1;
		if(com == 1)
			t = tex2;
			
		faceCurrent = com;
		
		meshHolder.renderer.material.mainTexture = t;
	}

	// switch the flyer on (true) or off (false)
	public virtual void kill(bool com)
	{
		// Acts only on a state change, so repeated calls do nothing.
		if(alive != com)
		{
			collider.enabled = com;
			meshHolder.renderer.enabled = com;
			alive = com;
			
			if(alive == false)
			{
				// Shrinking and resetting scaleCounter make a later revive replay the grow-in
				// animation.
				transform.localScale = new Vector3(0.1f,0.1f,0.1f);
				scaleCounter = 0;					
			}
		}
	}
	
	// kill the flyer if it is alive, returns whether it was killed
	public virtual bool kill2()
	{
		bool temp = false;
		if(alive == true)
		{
			temp = true;
			kill(false);
		}		
		return temp;
	}
	
	public virtual void playerRespawn(int com)	// 0 = respawn, 1 = death
	{
		if(com == 0)
		{
			playerExists = true;
			// The player is looked up again on each respawn.
			player = GameObject.FindWithTag("Player");
			kill(true);
		}
		else
		{
			playerExists = false;	
			// With the counter reset, the next shot after a respawn waits a full shotLimit.
			shotCounter = 0;	// reset the shot cue
		}
	}
	
	public virtual void Main(){}
}
