/*
 * Creates and clears on-screen texts. createText spawns textHolderObj at the main camera's
 * position and rotation, optionally parents it to the camera, and hands every setting to its
 * textHolderControl. textCycle(1) kills every object tagged "text". The camera is looked up in
 * Awake, so createText must come after it.
 */
using UnityEngine;

[System.Serializable]
public class textHandler : MonoBehaviour  {

	public GameObject textHolderObj;

	private GameObject cam; 

	public virtual void  Awake  (){
	
		cam=GameObject.FindWithTag("MainCamera");
					
	}
	
	public virtual void  Update  (){

	}

	public virtual void  textCycle  ( int com  ){
	
		GameObject[] texts = GameObject.FindGameObjectsWithTag("text");
		foreach (GameObject text in texts) {
			// Other com values find the texts but do nothing.
			if (com==1) {
				((  textHolderControl)(text.GetComponent(typeof(textHolderControl))) ).kill ();
			}
		}	
	}

	public virtual void  createText  ( string txt  ,  float xx  ,  float zz  ,  int snapToCam  ,  float size  ,  int speed  ,   string align   ,  int lLimit  ,  string colour  ,  int extra  ) {
		
		GameObject textBox = (GameObject)Instantiate (textHolderObj,cam.transform.position,cam.transform.rotation);

		// When parented, the text moves with the camera; otherwise it stays where the camera was
		// when it spawned.
		if (snapToCam > 0) {
			textBox.transform.parent=cam.transform;
		}
		( (textHolderControl) textBox.GetComponent(typeof(textHolderControl)) ).setText (txt,xx,zz,snapToCam,size,speed,align,lLimit,colour,extra);
	}
}
