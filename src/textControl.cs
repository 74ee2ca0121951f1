/*
 * Animates one character mesh of a text. After a delay counted in frames it appears, shrinks from
 * scale 2 to 1, and optionally wobbles back and forth in local z. setPos fixes the base position:
 * com 0 and then com 1 adjust x in two passes, while com 2 places it directly and marks it
 * circular. setCha assigns the mesh. Non-frozen characters also get their per-frame rates, delay
 * and wobble size, while frozen ones are only flipped by scale.
 */
using UnityEngine;

[System.Serializable]
public class textControl : MonoBehaviour  {
	
	[System.NonSerialized]
	private static Vector3 targetScale; 
	
	private int appearCounter = 0; 
	private int appearDelay; 
	
	private bool visible = false; 
	
	private Vector3 targetPos; 
	private Vector3 initialPos; 
	
	private bool dirAlternate = true;
	
	private int moveZ = 0; 
	
	private float moveMult = 0.065f; 
	
	private int moveLimit = 5; 
	private float scaleMult; 
	
	private float scale = 2; 
	private float scaleSpeed; 
	
	private bool circular = false; 
	private bool wobbles = true; 
	
	private float wobbleSpeed; 
	private float moveMultSpeed;
	
	public virtual void  Awake  (){
		
		Vector3 rot = transform.localEulerAngles; rot.x=270; transform.localEulerAngles=rot;
		transform.localScale=new Vector3(1.25f,0,1);
		
		targetScale=new Vector3(1,1,1); 
		renderer.enabled = false; 
		
		// The wobble counts from -5 up to 5 and back, reversing at each limit.
		moveZ=-moveLimit; 
		
	}
	
	public virtual void  setPos  ( float xx  ,  float yy  ,  int com  ,  bool comWobbles  ){
		
		if (com == 0) {
			initialPos=transform.localPosition; 
			initialPos.x+=xx; 	
		}
		
		
		if (com==1) {
			// Nets against com 0's shift: xx 3 then xx 1 leaves the start x moved by +2.
			initialPos.x-=xx; 
			targetPos=initialPos;
			transform.localPosition=initialPos; 
		}
		
		if (com==2) {
			Vector3 pos = transform.localPosition; pos.y=0; transform.localPosition=pos;
			pos = transform.localPosition; pos.x=transform.localPosition.x+xx; transform.localPosition=pos;
			pos = transform.localPosition; pos.z=transform.localPosition.z-yy; transform.localPosition=pos;
			initialPos=transform.localPosition; 
			targetPos=initialPos; 
			
			circular=true; 
		}
		
		wobbles=comWobbles; 
	}
	
	void  updateScale  (){
		if (scale>1) {
			// This is per frame: with counterMult 1 the scale goes 2 → 1.3 → 1 (clamped).
			scale-=scaleSpeed; 
			if (scale <= 1) {
				scale = 1; 
			}
			transform.localScale = new Vector3(scale,1,scale);
		}
	}
	
	public virtual void  Update  (){
		
		if (visible) {
			updateScale (); 
			
			if (wobbles) {
				if (dirAlternate) {
					moveZ++; 
					if (moveZ==moveLimit) {
						dirAlternate=false; 
					}
				}else {
					moveZ--;
					if (moveZ==-moveLimit) {
						dirAlternate=true; 
					}
				}
				// e.g. moveZ 5, moveMult 0.065, sc 2 (scaleMult 0.5) gives 0.1625. moveMult then
				// decays toward 0.014, so the wobble narrows.
				targetPos.z=initialPos.z+(moveZ*moveMult*scaleMult);
				
				moveMult += (0.014f-moveMult)*moveMultSpeed; 
				transform.localPosition=transform.localPosition+
				(targetPos-transform.localPosition)*
				(wobbleSpeed); 
			}
			
		}else {
			appearCounter++;
			// Counted in frames, not seconds.
			if (appearCounter>=appearDelay) {
				updateScale ();
				renderer.enabled = true; 
				visible=true;
			}
		}
	}
	
	public virtual void  setCha  ( Mesh frameMesh  ,  int aDelay  ,  float sc  ,  bool frozen  ,  int counterMult  ){
		((  MeshFilter)(GetComponent(typeof(MeshFilter))) ).mesh =frameMesh; 
		
		if (frozen) {
			transform.localScale=new Vector3(-1,1,1); 
			if (circular) {
				Vector3 temp = transform.localScale; temp.y=-1; transform.localScale=temp;
			}
		}else {
			scaleSpeed = 0.7f*counterMult; 
			wobbleSpeed = 0.075f*counterMult;
			moveMultSpeed=0.1f*counterMult; 
			
			appearDelay =aDelay;
			scaleMult=sc*0.25f; 
			Vector3 rot = transform.localEulerAngles; rot.y=transform.localEulerAngles.y+180; transform.localEulerAngles=rot;
		}
	}
}
