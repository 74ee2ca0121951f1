using UnityEngine;

[System.Serializable]

public class acBarControl : MonoBehaviour {
	private float scaleTarget;
	private float scale;
	private float scaleSpeed;
	
	public virtual void  Awake () {
		transform.localEulerAngles = new Vector3((float)270, (float)0, (float)0);
		scaleTarget = 3.625f;
		transform.localScale = new Vector3((float)60, (float)0, (float)1);
		
		Vector3 tSet01 = transform.position;
		tSet01.z = transform.position.z + 0.1f;;
		transform.position = tSet01;
		
		setScaleSpeed();
	}
	
	public virtual void  setSize ( int com  ) {
		if ( com == 0 ) scaleTarget = 2.5f;
		if ( com == 1 ) scaleTarget = 4.25f;
		
		setScaleSpeed();
		
	}
	
	private void  setScaleSpeed (){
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
				
				if ( scale <= scaleTarget ){
					scale = scaleTarget;
					GameObject.FindWithTag("Main").GetComponent<mainControl>().destroyObj(gameObject);
					
				}
			
			}

			float tSet02 = scale;
			Vector3 tSet03 = transform.localScale;
			tSet03.y = tSet02;
			transform.localScale = tSet03;
		}
	}
	
	public virtual void  kill () {
		scaleTarget = 0;
	}
}
