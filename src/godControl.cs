/*
 * Awake sets the idle and pose speeds on the VelvetWorm child. playEvent(1) cross-fades to "pose";
 * any other value does nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class godControl : MonoBehaviour
{
	
	Transform animHolder;
	
	public virtual void  Awake ()
	{
		animHolder=transform.Find("VelvetWorm");
		animHolder.animation["idle"].speed=0.65f;
		animHolder.animation["pose"].speed=0.72f;
	}
	
	public virtual void  Update ()
	{
	}
	public virtual void  playEvent (int com)
	{
		if (com == 1) {
			animHolder.animation.CrossFade("pose", 0.25f);
		}
	}
}
