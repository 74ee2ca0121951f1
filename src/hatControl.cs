/*
 * A hat worn by the player. setType stores the id, reads sceneType from mainControl (11 when an
 * axoCreditsControl is present), picks the mesh for the id and sets the hat's size. In sceneType 1
 * the hat pops from 0 to 1.25 and, via state 1, settles back to 1; otherwise it starts at scale 1.
 * Update scrolls the texture for hats with texSpeed, ties the idle animation speed to the player's
 * speed for hats with animSpeedMult, and eases the scale. kill shrinks the hat to 0 and then
 * destroys it.
 */
using System;
using UnityEngine;

[Serializable]
public class hatControl : MonoBehaviour
{
	float texOffset,texSpeed;
	Transform meshHolder;
	int state=1;
	float stateCounter;
	float scaleTarget=1;
	float scale;
	Vector3 scaleDefault;
	
	float animSpeedMult;
	GameObject player;
	int sceneType;
	int id;
	
	public virtual void  setType (int type, int com)
	{
		id=type;
		sceneType=((mainControl)(GameObject.FindWithTag("Main")).GetComponent(typeof(mainControl))).sceneType;
		if((axoCreditsControl)GetComponent(typeof(axoCreditsControl)))sceneType=11;
		
		if (sceneType == 1) {
			scaleDefault=new Vector3(1,1,1);
			// com 1 makes the hat 2.1 times larger and com 2 makes it 3.5 times larger.
			if(com==1)scaleDefault=scaleDefault*2.1f;
			if(com==2)scaleDefault=scaleDefault*3.5f;
			scale=0;
			scaleTarget=1.25f;
			updateScale();
		} else {
			state=0;
			scale=1;
			// Here scale equals scaleTarget, so updateScale leaves this localScale alone.
			transform.localScale=new Vector3(scale,scale,scale);
		}
		
		if (type == 0)
			meshHolder = transform.Find("hatWoollyInner");
		if (type == 1)
			meshHolder = transform.Find("hatCapInner");
		if (type == 2) {
			meshHolder = transform.Find("MESH_hatSanta");
			animSpeedMult = 0.045f;
		}
		if (type ==3) {
			meshHolder = transform.Find("MESH_hatPorcupine");
			animSpeedMult = 0.045f;
		}
		if (type == 4) {
			meshHolder = transform.Find("MESH_topHat");
			// com 1 or more hides the monocle; appear(true) shows it again.
			if(com>=1)transform.Find("MESH_monacle").renderer.enabled=false;
		}
		if (type == 5) {
			meshHolder = transform.Find("BONE bMAIN");
			animSpeedMult = 0.075f;
		}
		if (type == 6)
			meshHolder = transform.Find("hatPirateInner");
		if (type == 7)
			meshHolder = transform.Find("hatHornedInner");
		if (type == 8) {
			meshHolder = transform.Find("MESH_wizardHat");
			texSpeed = 0.25f;
			animSpeedMult = 0.045f;
		}
		if (type == 9) {
			animSpeedMult = 0.08f;
			meshHolder = transform.Find("MESH_hatCrown");
			if(com>=1)transform.Find("MESH_royalCloak").renderer.enabled=false;
		}
		
		// Only types 2, 3, 5, 8 and 9 set animSpeedMult, so only they look up the player.
		if (animSpeedMult > 0) {
			player = GameObject.FindWithTag("Player");
		}
		
	}
	
	
	public virtual void  Update ()
	{
		if (state > 0) {
			// The counter grows by 25 per second, so 5.5 is reached after about 0.22 seconds.
			stateCounter += Time.deltaTime * 25;
			if (state == 1) {
				if (stateCounter >= 5.5f) {
						scaleTarget = 1;
						state=0;
						stateCounter=0;
				}
			}
		}
	
		
		if (texSpeed != 0) {
			texOffset += Time.deltaTime*texSpeed;
			if (texOffset > 1) {
				texOffset -= 1;
			}
			meshHolder.renderer.material.SetTextureOffset("_MainTex", new Vector2(-texOffset, 0));
		}
		
		
		if (animSpeedMult>0 && player!=null) {
			if (player.rigidbody) {
				// Speed grows with the square of player speed, e.g. sqrMagnitude 20 with 0.045
				// gives 0.9 + 0.65 = 1.55, scaled 1.5 times in credits and capped at 3.
				float speed = player.rigidbody.velocity.sqrMagnitude * animSpeedMult + 0.65f;
				if (sceneType == 11) speed *= 1.5f;
				if (speed > 3)
					speed = 3;
				animation["idle"].speed = speed;
				
			} else{
				animation["idle"].speed = 1;
			}
		}
		
		updateScale ();
	}
	
	void  updateScale ()
	{
		if (scale != scaleTarget) {
			if (scale < scaleTarget) {
				// Scale moves 6.2 per second, so growing from 0 to 1.25 takes about 0.2 seconds.
				scale += 6.2f * Time.deltaTime;
				if (scale >= scaleTarget) {
					scale = scaleTarget;
				}
			}
			if (scale > scaleTarget) {
				scale -= 6.2f * Time.deltaTime;
				if (scale <= scaleTarget) {
					scale = scaleTarget;
					// Only kill sets state 5, so only a kill shrink destroys the hat.
					if (state == 5)
						((mainControl)(GameObject.FindWithTag("Main")).GetComponent(typeof(mainControl))).destroyObj(gameObject);
				}
			}
			transform.localScale = scaleDefault * scale;
		}
	}
	
	/// <summary>
	/// Shows or hides the hat mesh, plus the monocle for id 4 and the cloak for id 9.
	/// </summary>
	public virtual void  appear (bool com)
	{
		meshHolder.renderer.enabled = com;
		if(id==4)transform.Find("MESH_monacle").renderer.enabled = com;
		if(id==9)transform.Find("MESH_royalCloak").renderer.enabled = com;
	}
	
	public virtual void  kill ()
	{
		scaleTarget = 0;
		state = 5;
	}
}
