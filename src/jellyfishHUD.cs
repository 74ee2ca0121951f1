using UnityEngine;

/// <summary>
/// stateCurrent: 0 waiting, 1 shown, 2 shrinking, 3 done.
/// </summary>
[System.Serializable]
public class jellyfishHUD: MonoBehaviour {

	public Texture collectedTex;

	private bool collected;

	private float delayCounter;
	
	public int stateCurrent;
	
	private Vector3 scaleTarget;
	private Vector3 scaleOffset;
	
	private float moveCounter;
	private bool moveRising = true;
	private float moveCurrent;
	
	private Vector3 posInitial;
	
	//scene type 0 = game, 1 = menu
	private int sceneType;

	private int ID;
	
	
	public void Awake() {
		transform.localEulerAngles = new Vector3(270, 180, 0);
		transform.localScale = Vector3.zero;
		scaleTarget = new Vector3(3, 3, 1);
		scaleOffset = Vector3.zero;
		
		//start invisible
		renderer.enabled = false;
	}
	
	/// <summary>
	/// Icons appear ID*2 units apart, e.g. ID 3 after 0.24 s. moveCounter starting at ID-3 puts
	/// each icon at a different point of the wave.
	/// </summary>
	public void setType(bool com, int i, int sType) {
		
		ID = i;
		collected = com;
		sceneType = sType;
		
		//short delay for each jelly
		delayCounter = ID*2;
		
		//if collected change to collected sprites
		if(com) renderer.material.mainTexture = collectedTex;
		
		//if game, attach to cam
		if(sceneType == 0) {
			
			//trasform into a Mario Bros. HUD
			scaleTarget = new Vector3(2.6f, 2.6f, 1);
			transform.parent = GameObject.FindWithTag("MainCamera").transform;
			
			//adjust to screen zoom and aspect
			float zoomMult = GameObject.FindWithTag("Main").GetComponent<mainControl>().zoomMult;
			float aspectMult = GameObject.FindWithTag("Main").GetComponent<mainControl>().aspectMult;
			// With aspect and zoom at 1, ID 0 sits at x -4.21 and each next icon 0.96 to the
			// right.
			float xPos = ID*0.96f - 4.21f*aspectMult*zoomMult;
			transform.localPosition = new Vector3(xPos, 5.8f*zoomMult, 1f);
			
			//what y position the glow is gunna be oscilate around
			posInitial = transform.localPosition;
		}else{
			//not game
			posInitial = transform.position;
		}
		
		//size of pulse offset
		moveCounter = ID - 3; 
	}
	
	public void collect(int com) {
		// Only the icon whose ID matches com changes texture.
		if(ID == com) renderer.material.mainTexture = collectedTex;
	}
	
	public void Update() {
	
		if(stateCurrent == 0) {
			delayCounter -= Time.deltaTime * 25;
			
			if(delayCounter <= 0) {
				renderer.enabled = true;
				delayCounter = 0;
				stateCurrent = 1;
			}
		}	
		
		//act wavey
		if(moveRising) {
			moveCounter += Time.deltaTime * 25;
			// The counter bounces between about -3 and 3, taking 0.24 s each way.
			if(moveCounter >= 3) moveRising = false;
		}else{
			moveCounter -= Time.deltaTime * 25;
			if(moveCounter <= -3) moveRising = true; 
		}
		
		//adjust y position with moveCounter
		float moveTarget = moveCounter*0.03f;
		
		// Once killed, scaleOffset stays zero so the shrink has no pulse.
		if(stateCurrent < 2) scaleOffset.y = moveCounter * 0.085f;
		
		//soft movements to target
		moveCurrent += (moveTarget - moveCurrent) * (Time.deltaTime * 5);

		// In game the y is local to the camera. In the menu it is world z.
		if(sceneType == 0) {
		
			float tempPos = posInitial.y + moveCurrent;
			Vector3 tempLocalPos = transform.localPosition;
			tempLocalPos.y = tempPos;
			transform.localPosition = tempLocalPos;
		
		}else{
		
			float tempPos = posInitial.z + moveCurrent;
			Vector3 tempPos2 = transform.position;
			tempPos2.z = tempPos;
			transform.position = tempPos2;
		
		}
		
		if(stateCurrent >= 1) {
		
			// Eases by a fixed 0.23 per frame, so the speed depends on frame rate, not time.
			transform.localScale = transform.localScale + ((scaleTarget + scaleOffset) - transform.localScale)*0.23f;
			
			if(stateCurrent== 2) {
				if(transform.localScale.x < 0.1f) {
				
					// State 3 stops this check, so the hide or the jellyfishCycle call happens
					// once.
					stateCurrent = 3;
					
					//if game hide
					if(sceneType == 0) renderer.enabled = false;
					
					//else actually delete (if menu)
					else GameObject.FindWithTag("GameController").GetComponent<menuControl>().jellyfishCycle(0);
					
				}
			}
		}
		
	}
	
	public void kill() {
		stateCurrent = 2;
		
		scaleTarget = Vector3.zero;
		scaleOffset = Vector3.zero;
	}
}
