/*
 * A hairball projectile. launch sets a flat velocity and a spin. FixedUpdate eases y toward 0,
 * pulls z speed down by gravity, grows the ball toward its target scale and spins it. Update kills
 * a tracked player within 0.7 units. Any collision or player hit spawns a puff and asks
 * mainControl to destroy the ball.
 */
using System;
using UnityEngine;

[Serializable]
public class hairBallControl : MonoBehaviour
{
	/// <summary>
	/// Z speed drops by 1.8 per second until it hits the terminal value of -5.25.
	/// </summary>
	[NonSerialized]
	private static float grav=1.8f;
	
	[NonSerialized]
	private static float velTerminal=-5.25f;
	public GameObject hairballPuff;
	
	Vector3 speed;
	Vector3 scaleTarget;
	float rotSpeed;
	bool playerExists;
	GameObject player;
	
	bool isBright;
	public Texture texBright,texPuffBright;
	
	public virtual void  Awake ()
	{
		transform.localEulerAngles=new Vector3(270,0,0);
		speed=Vector3.zero;
		transform.localScale=new Vector3(1.5f,1.5f,1);
		scaleTarget=new Vector3(5,5,1);
		
		GameObject lControl=GameObject.FindWithTag("GameController");
		// The bright textures are used during frenzy or in zones above 2, for the ball here and
		// for its puff in kill.
		if(((levelControl)lControl.GetComponent(typeof(levelControl))).frenzy>0 || ((levelControl)lControl.GetComponent(typeof(levelControl))).zone>2){
			isBright=true;
			renderer.material.mainTexture=texBright;
		}
	}
	
	
	
	public virtual void  launch (Vector3 launchAngle, int shotForce, bool pExists, int type)
	{
		// Zeroing y keeps motion in the x-z plane. Type 1 adds a 2.85 push along z; other types
		// play the distance sound instead.
		speed=launchAngle*shotForce;
		speed.y=0;
		if(type==1)speed.z+=2.85f;else
		((soundControl)GetComponent(typeof(soundControl))).playDist();
		// Spin is 50 degrees per second per unit of force, e.g. force 3 gives 150. It turns
		// opposite for leftward shots, and rightward shots mirror both the current and target x
		// scale.
		rotSpeed=shotForce*50;
		if(speed.x<0)rotSpeed*=-1;else{
			scaleTarget.x=scaleTarget.x*-1;
			Vector3 newScale=transform.localScale;
			newScale.x=transform.localScale.x*(-1);
			transform.localScale=newScale;
		}
		if(pExists)playerRespawn(0);
	}
	
	public virtual void  Update ()
	{
		
		// Only a player with a rigidbody is checked.
		if (playerExists && player.rigidbody) {
			Vector3 newVector=transform.position;
			newVector.y=0;
			float dist=Vector3.Distance(player.transform.position,newVector);
			if (dist < 0.7f) {
				((playerControl)player.GetComponent(typeof(playerControl))).kill();
				kill();
			}
		}
	}
	
	public virtual void  FixedUpdate ()
	{
		Vector3 newPos=transform.position;
		// Each step closes 3*deltaTime of the remaining gap to y=0.
		newPos.y=transform.position.y+(0-transform.position.y)*(Time.deltaTime*3);
		transform.position=newPos;
		
		speed.z=speed.z-grav*Time.deltaTime;
		// From rest, z speed reaches the -5.25 cap after about 2.9 seconds.
		if(speed.z<velTerminal)speed.z=velTerminal;
		transform.position+=speed*Time.deltaTime;
		transform.localScale+=(scaleTarget-transform.localScale)*(Time.deltaTime*3);
		Vector3 newRot=transform.localEulerAngles;
		newRot.z+=rotSpeed*Time.deltaTime;
		transform.localEulerAngles=newRot;
	}
	
	public virtual void  OnCollisionEnter (Collision col)
	{
		kill();
	}
	
	void  kill ()
	{
		Quaternion quat=new Quaternion(0,0,0,0);
		GameObject puff=(GameObject)Instantiate(hairballPuff,transform.position,quat);
		if(isBright){
			puff.renderer.material.mainTexture=texPuffBright;
		}
		((mainControl)GameObject.FindWithTag("Main").GetComponent(typeof(mainControl))).destroyObj(gameObject);
	}
	
	public virtual void  playerRespawn (int com)
	{
		// com 0 starts tracking the Player and stops its collisions with the ball; any other com
		// stops tracking.
		if (com == 0) {
			playerExists = true;
			player = GameObject.FindWithTag("Player");
			Physics.IgnoreCollision(player.collider, collider);
		} else {
			playerExists = false;
		}
	}
}
