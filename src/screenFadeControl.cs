/*
 * Runs a two-layer screen transition: the main material's texture scale shrinks or grows like an
 * iris, while the blackFade child steps through an 8-by-8 sprite sheet. setType chooses the
 * direction. Update advances both layers by steps multiplied by counterMult and reports completion
 * to mainControl through fadeFinished.
 */
using UnityEngine;

[System.Serializable]
public class screenFadeControl : MonoBehaviour {
	static int rowSize = 8;
	float shiftMult;
	
	static float faceMax = 7;
	
	private Transform blackFade;
	
	public bool fadeIn;
	private float waitCounter;
	
	private bool activated;
	private int frame;
	private int frameLimit;
	private bool animating;
	
	private float faceScale;
	private float faceRate;
	
	private float faceTarget;
	static float faceMin = 0.02f;
	
	private GameObject main;
	
	private int counterMult;

public screenFadeControl () {
	activated = true;
	frameLimit = 63;
	faceRate = 2.25f;
}
  
public void  Awake () {
	blackFade = transform.Find("blackFade");
	
	shiftMult = 1f/rowSize;
	
	transform.localEulerAngles = new Vector3(270, 180, 0);
	
	float faceScalar = 56;
	transform.localScale = new Vector3(faceScalar, faceScalar, 1);
	main = GameObject.FindWithTag("Main");
	counterMult = ((mainControl)main.GetComponent(typeof(mainControl))).counterMult;
	drawFrame();
}

/// <summary>
/// true starts the iris at scale 7 closing toward 0.02, with the sheet animating from frame 0.
/// false starts at 0.02 opening toward 7, with the sheet held at frame 63 until updateFace releases
/// it.
/// </summary>
public void  setType (bool com) {
	fadeIn = com;
	waitCounter = 0;
	
	if (fadeIn) {
		frame = 0;
		animating = true;
		
		faceScale = faceMax;
		faceTarget = faceMin;
		
	}
	else {
		frame = frameLimit;
		
		
		animating = false;
		faceScale = faceMin;
		faceTarget = faceMax;
	}
	
	drawFrame ();
	updateFace(true);
}

public void  Update () {
	if (activated) {
	
		updateFace(false);
	
		if (animating) {
			//fade out
			if (fadeIn) {
				frame += (6)*counterMult;
				if (frame > frameLimit) frame = frameLimit;
				drawFrame();
				
				if (frame == frameLimit) {
					animating = false;
				}
			}
			//fade in
			else {
				frame -= (6)*counterMult;
				if (frame < 0) frame = 0;
				drawFrame();
				
				
				if (frame == 0) {
					animating = false;
					((mainControl)main.GetComponent(typeof(mainControl))).fadeFinished();
				}
			}
		}
	}
}

void  updateFace (bool initial) {
	if (! initial) {
		if (fadeIn) {
			// While closing, fadeFinished is called on every Update once the scale has reached the
			// target. While opening, the sheet starts counting down once the scale passes 60
			// percent of the target, which is 4.2.
			faceScale -= faceRate * counterMult;
			if (faceScale <= faceTarget) ((mainControl)main.GetComponent(typeof(mainControl))).fadeFinished();
		}
		else {
			
			faceScale += faceRate * counterMult;
			
			if (faceScale >= (faceTarget * 0.6f) && ! animating && frame > 0) {
				animating = true;
			}
		}
	}
	// The step is proportional to the current scale: at 7 it moves 0.715 per frame, and near 0.02
	// only about 0.017, so the iris slows as it closes.
	faceRate = 0.015f + (faceScale*0.1f);
	
	Vector2 scaleVal = new Vector2(faceScale, faceScale);
	renderer.material.mainTextureScale = scaleVal;
	
	// Offsetting by half of the scale beyond 1 keeps the texture centred; scale 7 gives an offset
	// of -3.
	float offset = (faceScale-1)*-0.5f;
	Vector2 offsetVal = new Vector2(offset, offset);
	renderer.material.SetTextureOffset("_MainTex", offsetVal);
}	

void  drawFrame () {
	Vector2 shiftVal; shiftVal = new Vector2();
	
	shiftVal.x = (frame%rowSize)*shiftMult;
	shiftVal.y = (frame/rowSize)*-shiftMult;
	
	blackFade.renderer.material.SetTextureOffset("_MainTex", shiftVal);
}
}
