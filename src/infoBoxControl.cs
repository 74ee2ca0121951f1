/*
 * A popup info box. Awake sets its colours, scale speed and 42x15 base size. setType adds one to
 * three lines of text. The box grows from 0.1 to full size and then accepts a click. A click turns
 * it green and grows it to 1.14; at that size it signals the menu selects and starts closing.
 * Closing kills its linked text and shrinks it to 0. At 0 it marks itself dead and asks
 * levelControl or menuControl to remove it.
 */
using System;
using UnityEngine;

[Serializable]
public class infoBoxControl : MonoBehaviour
{
	public GameObject textHolderObj;
	Vector3 scaleDefault;
	/// <summary>
	/// States: -1 appearing, 0 waiting for a click, 1 clicked, 2 closing.
	/// </summary>
	int stateCurrent=-1;
	
	float scaleSpeed;
	float scale=0.1f;
	float scaleTarget=1;
	
	GameObject cam;
	
	bool functional;
	
	Color colourInactive;
	Color colourActivate;
	Color colourNormal;
	
	int ID;
	
	int sceneType;
	
	public bool dead;
	
	GameObject lControl;
	GameObject main;
	GameObject menuGame;
	
	
	
	public virtual void  Awake ()
	{
		transform.localEulerAngles=new Vector3(270,180,0);
		cam=GameObject.FindWithTag("MainCamera");
		
		colourActivate=new Color(0.09f,1,0,1);
		colourNormal=new Color(1,1,1,1);
		colourInactive=new Color(0,0.16f,1,1);
		colourChange("normal");
		
		lControl=GameObject.FindWithTag("GameController");
		
		
		
		
		main=GameObject.FindWithTag("Main");
		// The step is per frame, not per second: with counterMult 1, growing from 0.1 to 1 takes
		// about 11 frames.
		scaleSpeed=0.087f*((mainControl)main.GetComponent(typeof(mainControl))).counterMult;
		// setType later overwrites this with its own sT.
		sceneType= ((mainControl)main.GetComponent(typeof(mainControl))).sceneType;
		if (sceneType == 0)
			menuGame = GameObject.FindWithTag("menuItem");
		scaleDefault= new Vector3(42,15,1);
		transform.localScale=scaleDefault;
	}
	
	public virtual void  Update ()
	{
		updateScale();
		
	}
	
	void  updateScale ()
	{
		if (scale != scaleTarget) {
			
			if (scale < scaleTarget) {
				scale += scaleSpeed;
				if (scale >= scaleTarget) {
					scale = scaleTarget;
					// The first time the box reaches full size it becomes clickable. Reaching 1.14
					// after a click starts the close.
					if (stateCurrent == -1) {
						stateCurrent = 0;
						functional=true;
						}
						else
						if (stateCurrent==1) {
							menuSelectCycle(2);
							activate(2);
						}
				}
			} 
			else if (scale > scaleTarget) {
				scale -= scaleSpeed;
				if (scale <= scaleTarget) {
					scale = scaleTarget;
					if (stateCurrent==2) {
						dead=true;
						if (sceneType == 0)
							((levelControl)lControl.GetComponent(typeof(levelControl))).removeInfoBox();
						if(sceneType==1)((menuControl)lControl.GetComponent(typeof(menuControl))).removeInfoBox();
					}
				}
			}
			transform.localScale = scaleDefault * scale;
			
			// z is forced back to 1 because scaleDefault*scale would also scale depth.
			Vector3 newScale=transform.localScale;
			newScale.z=1;
			transform.localScale=newScale;
		}
	}
	
	
	
	public virtual void  setType (string tStr0, string tStr1, string tStr2, int sT)
	{
		sceneType=sT;
		int holder=3;
		// Line count: empty tStr1 gives one line, otherwise empty tStr2 gives two, otherwise
		// three; tStr2 is ignored when tStr1 is empty.
		if(tStr1==string.Empty)holder=1;
		else if(tStr2==string.Empty)holder=2;
		
		for(int i=0; i<holder; i++){
			if (i == 0)createText(tStr0,i,holder);
			if (i == 1)createText(tStr1,i,holder);
			if (i == 2)createText(tStr2,i,holder);
		}
		
		// Applies the current scale at once, before the next Update.
		updateScale();
		renderer.enabled=true;
	}
	
	void createText (string tStr, int l, int lineTotal)
	{
		GameObject textHolder = (GameObject)Instantiate(textHolderObj,transform.position,new Quaternion(0,0,0,0));
		float space = 0.825f;
		float newPos = 0;
		// Lines are 0.825 apart and centred on the box. Two lines sit at z+0.4125 and z-0.4125;
		// three at z+0.825, z and z-0.825.
		if(lineTotal==1)newPos=transform.position.z;
		if(lineTotal==2)newPos=transform.position.z+space*0.5f-l*space;
		if(lineTotal==3)newPos=transform.position.z+space-l*space;
		((textHolderControl)textHolder.GetComponent(typeof(textHolderControl))).setText(tStr, transform.position.x, newPos, 0, 2, 20, "middle", 0, "yellow", 8);
		((textHolderControl)textHolder.GetComponent(typeof(textHolderControl))).canDestroy = true;
		((textHolderControl)textHolder.GetComponent(typeof(textHolderControl))).linkage=ID;
		
		Transform nhot =  textHolder.transform;
		// The text follows the camera. Its local z is then set to 3.85, replacing the depth it had
		// from its world position.
		nhot.parent = GameObject.FindWithTag("MainCamera").transform;
		
		Vector3 localPos=textHolder.transform.localPosition;
		localPos.z=3.85f;
		textHolder.transform.localPosition=localPos;
		
	}
	
	void  colourChange (string colourType)
	{
		// An unknown colourType leaves the colour at all components zero.
		Color colour=new Color();
		if(colourType=="normal")colour=colourNormal;
		if(colourType=="activate")colour=colourActivate;
		if(colourType=="inactive")colour=colourInactive;
		renderer.material.SetColor("_EmisColor", colour);
	}
	
	void  menuSelectCycle (int com)
	{
		GameObject[] selects = null;
		selects = GameObject.FindGameObjectsWithTag("menuSelect");
		foreach (GameObject menuSelect in selects) {
			((menuSelectControl)menuSelect.GetComponent(typeof(menuSelectControl))).activate(com);
		}
	}
	
	
	void  textCycle (int com)
	{
		GameObject[] texts = null;
		texts = GameObject.FindGameObjectsWithTag("text");
		foreach (GameObject text in texts) {
			// Only com 0 acts: it kills the text whose linkage matches this box's ID.
			if (com == 0)
				if (((textHolderControl)text.GetComponent(typeof(textHolderControl))).linkage == ID) {
					((textHolderControl)text.GetComponent(typeof(textHolderControl))).kill();
				}
		}
	}
	
	void  activate (int com)
	{
			// com 1 reopens the box, com 2 closes it with its text; com 0 only blocks clicks.
			if (com == 0)
			{
				functional=false;
			}
			if (com == 1) {
					functional=true;
					scaleTarget=1;
					colourChange("normal");
					stateCurrent=0;
				}
			if (com == 2) {
				textCycle(0);
				scaleTarget=0;
				stateCurrent=2;
			}
	}
	
	public virtual void clicked (Vector3 cPoint)
	{
		// functional is cleared at once, so a second click during the grow does nothing.
		if (functional) {
			menuSelectCycle(0);
			stateCurrent=1;
			colourChange("activate");
			scaleTarget = 1.14f;
			functional=false;
			if (sceneType == 1)
				((clickControl)lControl.GetComponent(typeof(clickControl))).alive = false;
			// Box ID 2 also ends the menu game on the "menuItem" object, which Awake looks up only
			// when sceneType is 0.
			if (ID == 2)
				((menuGameControl)menuGame.GetComponent(typeof(menuGameControl))).kill();
			audio.Play();
		}
	}
}
