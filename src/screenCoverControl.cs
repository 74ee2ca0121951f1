/*
 * Plays an 8-by-8 sprite-sheet cover parented to the camera. It steps a frame index between 63 and
 * a lower limit chosen by setType, and destroys itself through mainControl once a fade-out reaches
 * 63. setType sets the speed, depth and colour; kill turns a finished fade-in into a fade-out.
 */
using UnityEngine;

[System.Serializable]
public class screenCoverControl : MonoBehaviour {
	static int rowSize = 8;
	float shiftMult;
	
	private int frame;
	private int animSpeed;
	private int frameLimitUpper;
	private int frameLimitLower;
	private bool animating;
	private bool fadeIn;

public screenCoverControl () {
	frame = 63;
	animSpeed = 1;
	frameLimitUpper = 63;
	animating = true;
	fadeIn = true;
}
  public void  Awake () {
	shiftMult = 1f/rowSize;
	
	transform.position = new Vector3(transform.position.x, 12, transform.position.z);
	transform.parent = GameObject.FindWithTag("MainCamera").transform;
	transform.localEulerAngles = Vector3.zero;
}

/// <summary>
/// maxTrans is the fraction of the 63 frames to travel: 0.25 gives round(15.75) = 16, so the sheet
/// stops at frame 47. startAtFull begins there and fades out at once.
/// </summary>
public void  setType (string com,int aSpeed,float maxTrans,bool startAtFull) {

	int counterMult = ((mainControl)GameObject.FindWithTag("Main").GetComponent(typeof(mainControl))).counterMult;
	// Steps are whole frames per Update, multiplied by mainControl's counterMult, and are not
	// scaled by time.
	animSpeed = aSpeed * counterMult;
	
	int transInt = (int)Mathf.Round(frameLimitUpper*maxTrans); 
	frameLimitLower = frameLimitUpper-transInt;
	
	if (startAtFull) {
		frame = frameLimitLower;
		fadeIn = false;
	}
	else {
		frame = frameLimitUpper;
		fadeIn = true;
	}

	
	Color emisCol = new Color(1, 1, 1, 1);
	if (com == "blue") emisCol = new Color(0.15f, 0.15f, 1f, 1f);
	if (com == "red") emisCol = new Color(1f, 0f, 0f, 0f);
	renderer.material.SetColor("_EmisColor", emisCol);
	drawFrame();
}

public void  Update () {
	if (animating) {
	//fade out
	if (! fadeIn) {
		
		frame += animSpeed;
		
		
		if (frame > frameLimitUpper) frame = frameLimitUpper;
		drawFrame();
		
		
		
		if (frame >= frameLimitUpper) {
			animating = false;
			((mainControl)GameObject.FindWithTag("Main").GetComponent(typeof(mainControl))).destroyObj(gameObject);
		}
		
	}
	//fade in
	else {
	
		frame -= animSpeed;
		if (frame < frameLimitLower) frame = frameLimitLower;
		drawFrame();
	
		if (frame <= frameLimitLower) animating = false;
	}
	}
}

public void kill () {
	fadeIn = false;
	animating = true;
}

void  drawFrame () {
	Vector2 shiftVal; shiftVal = new Vector2();
	
	// Frame 19 maps to column 3 and row 2, giving the offset (0.375, -0.25).
	shiftVal.x = (frame%rowSize)*shiftMult;
	shiftVal.y = (frame/rowSize)*-shiftMult;
	renderer.material.SetTextureOffset("_MainTex", shiftVal);
}
}
