/*
 * Spawns one prefab from obj as a child, sets it up according to its type, and animates the
 * holder's scale. setType picks a base scale from com, instantiates obj[type], calls the child's
 * own setType with fixed arguments, and moves it to a local offset. Update then steps scale toward
 * scaleTarget each frame. kill sets the target to 0, and once the holder has shrunk to 0 it asks
 * the object tagged "Main" to destroy it.
 */
using UnityEngine;

[System.Serializable]
public class storeControl : MonoBehaviour  {
	
	public GameObject[] obj;
	
	public Texture arrowTex;
	
	/// <summary>
	/// scale starts at 0 and grows toward 1, so the holder pops in from nothing; the transform gets
	/// scale*scaleDefault.
	/// </summary>
	private float scale=0;
	private float scaleTarget=1;
	private float scaleSpeed=3.5f;
	/// <summary>
	/// setType overrides this with 1.95 for com 1 and 1.7 for com 2; any other com keeps 1.4.
	/// </summary>
	private float scaleDefault=1.4f;
	
	void  Awake  (){
	}
	
	public virtual void  setType ( int com ,   int type  ){
	
		if (com==1) {
			scaleDefault = 1.95f; 
		}	
		if (com==2) {
			scaleDefault = 1.7f; 
		}	
	
		// type indexes obj directly, so it must lie within the array's bounds.
		GameObject store=(GameObject)Instantiate (obj[type],transform.position,new Quaternion ());
		store.transform.parent=transform;
		if (type==0) {
			( (jellyfishControl) store.GetComponent(typeof(jellyfishControl)) ).setType (0);
			Vector3 pos = store.transform.localPosition; pos.z=0.195f; store.transform.localPosition=pos;
		}
		if (type==1) {
			( (livesControl) store.GetComponent(typeof(livesControl)) ).setType (1);
		}
		if (type==2) {
			( (frogControl) store.GetComponent(typeof(frogControl)) ).setType (0,0,1);
			store.transform.localPosition=new Vector3(-0.137f,0,-0.73f);
		}
		if (type==3) {
			( (arrowControl) store.GetComponent(typeof(arrowControl)) ).setType (4,100,1,true,arrowTex);
			( (arrowControl) store.GetComponent(typeof(arrowControl)) ).setMenu ();
			Vector3 pos = store.transform.localPosition; pos.z=0.17f; store.transform.localPosition=pos;
		}
		if (type==4) {
			( (axoFrenzyIconControl) store.GetComponent(typeof(axoFrenzyIconControl)) ).setType (0);
			Vector3 pos = store.transform.localPosition; pos.z=0.235f; store.transform.localPosition=pos;
		}
		if (type==5) {
			( (flagControl) store.GetComponent(typeof(flagControl)) ).setType (0);
			if (com<=1) {
				store.transform.localPosition=new Vector3(0,0,-0.77f);
			}
			if (com==2) {
				store.transform.localPosition=new Vector3(0,0,-1);
			}
		}
		updateScale ();
	}
	
	public virtual void  Update  (){
		if (scale!=scaleTarget) {
			updateScale (); 
		}
	}
	
	void  updateScale  (){
		if (scale<scaleTarget) {
			// The step is time-based: at 60 fps it adds 3.5/60 ≈ 0.058, so growing from 0 to 1
			// takes about 0.29 s; the clamp stops any overshoot.
			scale += Time.deltaTime*scaleSpeed;
			if (scale>=scaleTarget) {
				scale=scaleTarget; 
			}
		}
		if (scale>scaleTarget) {
			scale -= Time.deltaTime*scaleSpeed;
			if (scale<=scaleTarget) {
				// This runs only while shrinking, so destruction follows kill and never the
				// initial grow.
				scale=scaleTarget;
				( (mainControl) GameObject.FindWithTag("Main").GetComponent(typeof(mainControl)) ).destroyObj(gameObject);
			}
		}
		var scaleNow=scale*scaleDefault;
		transform.localScale=new Vector3(scaleNow,scaleNow,scaleNow);
	}
	
	public virtual void  kill  (){
		scaleTarget = 0;
	}
}
