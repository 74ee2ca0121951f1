/*
 * A rising beam for the intro. Awake gives it a random y rotation of 1 to 360 degrees, starts it
 * at y=-30 and picks a speed of 11 to 30. FixedUpdate lifts it until it passes y=60, then
 * mainControl destroys it; at speed 20 the 90-unit climb takes 4.5 seconds.
 */
using System;
using UnityEngine;

[Serializable]
public class introBeamControl : MonoBehaviour
{
	float moveSpeed;
	
	public virtual void  Awake ()
	{
		float newRotation=Mathf.Ceil(UnityEngine.Random.value*360);
		Vector3 newAngles=transform.localEulerAngles;
		newAngles.y=newRotation;
		transform.localEulerAngles=newAngles;
		Vector3 newPos=transform.position;
		newPos.y=-30;
		transform.position=newPos;
		moveSpeed=Mathf.Ceil(UnityEngine.Random.value*20)+10;
	}
	
	public virtual void  FixedUpdate ()
	{
		
		Vector3 newPos=transform.position;
		newPos.y=transform.position.y+Time.deltaTime*moveSpeed;
		transform.position=newPos;
		if(transform.position.y>60)((mainControl)GameObject.FindWithTag("Main").GetComponent(typeof(mainControl))).destroyObj(gameObject);
	}
}
