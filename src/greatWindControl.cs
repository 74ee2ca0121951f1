/*
 * Moves the wind left at 30 units per second. Once x falls below -5 it marks itself dead and calls
 * greatWindCycle(0) on "god", again on every step it stays there. It plays its sound once, on
 * entering 12 units to the right of the camera.
 */
using System;
using UnityEngine;

[Serializable]
public class greatWindControl : MonoBehaviour
{
	bool madeSound=false;
	public bool dead=false;
	GameObject cam;
	
	public virtual void  Awake ()
	{
		animation["idle"].speed=6;
		cam=GameObject.FindWithTag("MainCamera");
	}
	
	public virtual void  FixedUpdate ()
	{
		
		Vector3 newPos=transform.position;
		newPos.x=transform.position.x-Time.deltaTime*30;
		transform.position=newPos;
		if(transform.position.x<-5){
			dead=true;
			((finalBossControl)GameObject.Find("god").GetComponent(typeof(finalBossControl))).greatWindCycle(0);
		}
		
		if(!madeSound && transform.position.x<cam.transform.position.x+12){
			madeSound=true;
			audio.Play();
		}
	}
}
