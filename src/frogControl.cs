/*
 * Drives a checkpoint frog. Awake finds the animated "frog" child, its mesh and the flag trail at
 * the tip of the tongue bone chain, so it must run before setType or activate. setType turns the
 * frog to face one way and may switch it off. activate runs once: it reports the checkpoint to the
 * levelControl on the GameController object, leaps, scrolls the flag faster, swaps both textures
 * and plays its sound. Update scrolls the flag texture every frame while the frog is on.
 */
using System;
using UnityEngine;

[Serializable]
public class frogControl : MonoBehaviour
{
	public int progress;
	
	Transform animHolder,meshHolder,flagTrail;
	public bool activated;
	GameObject lControl;
	
	/// <summary>
	/// Scroll position of the flag texture, kept in [0,1) by updateFlag.
	/// </summary>
	float flagScrollCurrent;
	float flagScrollSpeed=0.65f;
	bool isOn=true;
	
	public Texture bodyTex,flagTex;
	
	public virtual void  Awake ()
	{
		animHolder=transform.Find("frog");
		animHolder.animation["idle"].speed=0.7f;
		animHolder.animation["leap"].speed=0.785f;
		animHolder.animation["off"].speed=0.6f;
		
		
		meshHolder=transform.Find("frog/MESH_frog");
		flagTrail=transform.Find("frog/BONE tongue 1/BONE tongue 2/BONE tongue 3/BONE tongue 4/BONE tongue 5/flagTrail");
		
		
		// Only x is forced to -0.62; y and z keep their authored values.
		flagTrail.transform.localPosition=new Vector3(-0.62f,flagTrail.transform.localPosition.y,flagTrail.transform.localPosition.z);
		flagTrail.renderer.enabled=false;
		lControl=GameObject.FindWithTag("GameController");
	}
	
	public virtual void  setType (int ev, int qu, int type)
	{
		// Type 0 copies qu into progress. ev 0 or 1 faces one direction and any other ev the
		// opposite one. When mainControl has checkpoints off, the frog shows "off", loses its
		// collider so it can no longer be triggered, and stops scrolling.
		if (type == 0) {
			progress = qu;
			if (ev == 0 || ev == 1) {
				transform.localEulerAngles = new Vector3(330, 270, 270);
			} else {
				transform.localEulerAngles = new Vector3(330, 90, 90);
			}
			if (!((mainControl)GameObject.FindWithTag("Main").GetComponent(typeof(mainControl))).checkPointsOn) {
				animHolder.animation.Play("off");
				Destroy(collider);
				isOn = false;
			}
		}
		// Type 1 only turns and poses the frog; isOn and the collider stay as they are.
		if (type == 1) {
			transform.localEulerAngles = new Vector3(330, 270, 270);
			animHolder.animation.Play("off");
		}
	}
	
	public virtual void  activate ()
	{
		// The activated flag makes any later call do nothing.
		if (activated == false) {
			Destroy(collider);
			activated = true;
			flagTrail.renderer.enabled = true;
			// The checkpoint point is the frog flattened to y=0 and pushed 3.6 along z, e.g.
			// (5,2,10) becomes (5,0,13.6).
			Vector3 cPoint = transform.position;
			cPoint.y = 0;
			cPoint.z = cPoint.z + 3.6f;
			// The text appears only when checkPointPassed returns true.
			if (((levelControl)lControl.GetComponent(typeof(levelControl))).checkPointPassed(progress, cPoint)) {
				((levelControl)lControl.GetComponent(typeof(levelControl))).textCycle(2);
				((levelControl)lControl.GetComponent(typeof(levelControl))).createText("CHECK POINT", transform.position.x, transform.position.z + 2.65f, 0, 2.2f, 10, "middle", 0, "green", 6);
			}
			animHolder.animation.CrossFade("leap", 0.25f);
			// After activation the flag scrolls at 0.65*3.25 = 2.1125 texture widths per second.
			flagScrollSpeed=flagScrollSpeed*3.25f;
			// Material 0 is the body and material 1 is the flag, the same index that updateFlag
			// scrolls.
			meshHolder.renderer.materials[0].mainTexture = bodyTex;
			meshHolder.renderer.materials[1].mainTexture = flagTex;
			audio.Play();
		}
	}
	
	public virtual void  Update ()
	{
		if (isOn) {
			updateFlag();
		}
	}
	
	void  updateFlag ()
	{
		flagScrollCurrent += flagScrollSpeed*Time.deltaTime;
		// Subtracting 1 keeps the remainder, so 0.98 + 0.05 becomes 0.03 and the scroll does not
		// jump.
		if (flagScrollCurrent >= 1) {
			flagScrollCurrent -= 1;
		}
		Vector2 scroll=new Vector2(-flagScrollCurrent, 0);
		meshHolder.renderer.materials[1].SetTextureOffset("_MainTex", scroll);
	}
}
