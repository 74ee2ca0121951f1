/*
 * Grows a bar's y scale in fixed steps per frame toward a target size. When the bar shrinks down
 * to its target, it asks mainControl to destroy it.
 */
using UnityEngine;

[System.Serializable]

public class acBarControl : MonoBehaviour {
	private float scaleTarget;
	private float scale;
	private float scaleSpeed;
	
	public virtual void  Awake () {
		transform.localEulerAngles = new Vector3(270, 0, 0);
		// The bar starts at y scale 0 and grows toward 3.625; scale starts at 0 too.
		scaleTarget = 3.625f;
		transform.localScale = new Vector3(60, 0, 1);
		
		Vector3 temp = transform.position;
		temp.z = transform.position.z + 0.1f;;
		transform.position = temp;
		
		setScaleSpeed();
	}
	
	public virtual void  setSize ( int com  ) {
		if ( com == 0 ) scaleTarget = 2.5f;
		// Values other than 0 and 1 keep the current target.
		if ( com == 1 ) scaleTarget = 4.25f;
		
		setScaleSpeed();
		
	}
	
	private void  setScaleSpeed (){
		// A step is 15% of the target, so growing from 0 takes about seven frames; e.g. 3.625
		// gives steps of 0.544.
		scaleSpeed = scaleTarget * 0.15f;
	}
	
	public virtual void  Update () {
		//SCALE
		
		if ( scale != scaleTarget ) {
			if ( scale < scaleTarget ) {
				scale += scaleSpeed;
				if ( scale >= scaleTarget ) scale = scaleTarget;
			}
			
			if ( scale > scaleTarget ) {
				scale -= scaleSpeed;
				
				// Any shrink that reaches its target hands the bar to destroyObj, including the
				// one started by kill.
				if ( scale <= scaleTarget ){
					scale = scaleTarget;
					GameObject.FindWithTag("Main").GetComponent<mainControl>().destroyObj(gameObject);
					
				}
			
			}

			Vector3 temp = transform.localScale;
			temp.y = scale;
			transform.localScale = temp;
		}
	}
	
	public virtual void  kill () {
		// scaleSpeed keeps the last target's step size while the bar shrinks.
		scaleTarget = 0;
	}
}
