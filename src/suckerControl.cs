/*
 * Enemy that turns toward the player and, within range, switches to a sucking state that pulls the
 * player in with a physics force. Awake caches the child transforms and animation speeds, and
 * Start enters idle state 1. Update measures distance only after playerRespawn(0) has found the
 * player. It starts sucking below 8.95 units and stops above 11, and FixedUpdate applies the pull
 * while sucking. changeState sets the animation, the suction cone's target scale and the face
 * texture together. kill toggles the collider and mesh.
 */
using UnityEngine;

[System.Serializable]
public class suckerControl : MonoBehaviour  {
	
	private bool playerExists = false; 
	private GameObject player; 

	private Transform animHolder; 
	private Transform meshHolder; 
	
	private bool sucking = false; 
	[System.NonSerialized]
	private static float suckPower = 2.5f; 
	
	private Quaternion rotTarget; 

	private Transform suction; 
	private Transform suctionMesh; 

	private Vector3 suctionScaleMax; 
	private Vector3 suctionScaleMin; 
	private Vector3 suctionScaleTarget; 

	private bool suctionVisible =false; 

	private int stateCurrent; 
	/// <summary>
	/// 100 is beyond every range check in Update and gives no pull in FixedUpdate, so it stands for
	/// "no player nearby".
	/// </summary>
	private float playerDist = 100; 

	public bool alive = true; 
	
	public virtual void  Awake  (){
	
		animHolder = transform.Find ("blowBall");
		animHolder.animation["idle"].speed=1.1f;
		animHolder.animation["suck"].speed=2.3f;	

		meshHolder = transform.Find ("blowBall/MESH_blowBall");

		suction = transform.Find ("suction");
		suction.animation["idle"].speed=2.0f;
		suctionMesh = transform.Find ("suction/BONE suction 1");
		suctionMesh.renderer.enabled=false; 

		float suctionSize = 2.5f; 
		suctionScaleMax = new Vector3(suctionSize , suctionSize,suctionSize);
		// The hidden cone collapses to a thin vertical line, zero in x and z, rather than
		// shrinking evenly.
		suctionScaleMin= new Vector3(0 , suctionSize*1.15f,0);
		suctionScaleTarget=suctionScaleMin;
		rotTarget = new Quaternion(0,0,0,0 );
	}
	
	public virtual void  Start  (){
		playerDist = 100; 
		changeState (1); 
	}
	
	public virtual void  setType  ( int frenzy  ){
		if (frenzy>0) {
			collider.isTrigger=true; 
		}
	}
	
	public virtual void  Update  (){
		if (alive) {			
			if (playerExists) {
				playerDist=Vector3.Distance (player.transform.position, transform.position);

				if (playerDist<21) {
					lookAtPlayer ();
					
					// Between 8.95 and 11 the current state is kept, so the state does not flip
					// every frame when the player hovers near one boundary.
					if (playerDist<8.95f) {
						if (!sucking) {
							changeState (0); 
						}
					}else if (playerDist>11) {
						if (sucking) {
							changeState (1);
						}
					}	
				}	
			}
			transform.rotation=Quaternion.Slerp (transform.rotation, rotTarget,Time.deltaTime*4 );	
		}
		updateSuctionScale ();
	}
	
	public virtual void  FixedUpdate  (){
		
		if (sucking) {

			soundControl sf =  (soundControl)GameObject.Find ("fx_windLoop").GetComponent(typeof(soundControl));
			sf.playLoop ();

			if (player.rigidbody) {
				// The pull falls off linearly and reaches zero at 9.5 units. At distance 5,
				// distMult = (9.5-5)*0.41 ≈ 1.85, applied against forward, which lookAtPlayer aims
				// at the player. Beyond 9.5 it is negative and skipped.
				float distMult = (playerDist*-1+9.500f)*0.410f; 
				if (distMult>0) {
					Vector3 fwd = transform.forward;
					fwd=fwd*-distMult;
					player.rigidbody.AddForce (fwd);
				}
				
			}
		}
	}
	
	public virtual void  killedPlayer  (){
		playerRespawn (1);
	}
	
	void  lookAtPlayer  (){
		Vector3 relativePos = player.transform.position - transform.position;
		// A fixed height of 15 replaces the real height difference, so the sucker always tilts up
		// at a pitch set by the horizontal distance.
		relativePos.y=15;
		rotTarget = Quaternion.LookRotation(relativePos); 
	}
	
	void  updateSuctionScale  (){

		// Each frame closes deltaTime*4 of the remaining gap, so the cone eases toward its target
		// without overshooting.
		suction.transform.localScale+=
		(suctionScaleTarget-suction.transform.localScale)*
		(Time.deltaTime*4); 

		if (!sucking) {
			if (suctionVisible) {
				// With size 2.5 this is 0.1625; the mesh is hidden once the shrinking cone is
				// thinner than that.
				float hideSize = suctionScaleMax.x*0.065f; 
				if (suction.transform.localScale.x<hideSize) {
					suctionMesh.renderer.enabled=false; 
					suctionVisible=false; 
				}
			}
		}
	}
	
	void  changeState  ( int newState  ){
		// stateCurrent defaults to 0, so changeState(0) does nothing until some other state has
		// been entered, which Start does with 1.
		if (stateCurrent!=newState) {
			if (newState==0) {
				sucking=true; 
				suctionVisible=true;
				suctionMesh.renderer.enabled=true;
				animHolder.animation.CrossFade ("suck",0.25f);
				suctionScaleTarget=suctionScaleMax; 
				
				setFace (0); 
			}		
			if (newState==1) {
				sucking=false;
				animHolder.animation.CrossFade ("idle",0.25f);
				suctionScaleTarget=suctionScaleMin; 
				
				setFace (1); 
			}		
			stateCurrent=newState;
		}
	}
	
	public virtual void  kill  ( bool com  ){
		// This acts only on a change. kill(false) also forces idle so that a dead sucker stops
		// pulling.
		if (alive!=com) {
			collider.enabled=com;
			meshHolder.renderer.enabled=com;
			alive=com;
			
			if (!com) {
				changeState (1);
			}
		}			
	}

	void  setFace  ( int newFace  ){
		Vector2 offset = new Vector2(0,0);
		if (newFace==1) {
			// Idle shows the texture shifted by half its width; sucking uses no offset.
			offset.x=0.5f; 
		}
		meshHolder.renderer.material.SetTextureOffset("_MainTex",offset );
	}
	
	/// <summary>
	/// com 0 finds the object tagged "Player", faces it and revives; any other com drops the player
	/// and resets to idle.
	/// </summary>
	public virtual void  playerRespawn  ( int com  ){	
		if (com==0) {
			playerExists=true; 
			player = GameObject.FindWithTag("Player");
			lookAtPlayer ();
			kill (true);
		}else {
			playerExists=false; 
			playerDist=100; 
			changeState (1);
		}
	}
}
