/*
 * A coin icon on the HUD, parented to the main camera and offset left and up by the aspect and
 * zoom multipliers from mainControl. Its rim spins one degree a frame until collect is called. Its
 * scale steps linearly toward scaleTarget. kill sets state 1 and a target of 0. When the scale
 * reaches zero, both renderers are hidden and the state becomes 2.
 */
using UnityEngine;

[System.Serializable]
public class coinHUDControl : MonoBehaviour {
	private bool collected = false;
	
	private float scaleTarget = 1f;
	private float scale;
	private float scaleDefault = 2.1f;
	
	private int stateCurrent;
	
	private Transform rim;
	
	private int counterMult;
	
	public void Awake() {
		transform.localEulerAngles = new Vector3(90f, 0f, 0f);
		rim = transform.Find("rim");
		
		GameObject mainRef = GameObject.FindWithTag("Main");
		
		float aspectMult = ((mainControl)mainRef.GetComponent(typeof(mainControl))).aspectMult;
		float zoomMult = ((mainControl)mainRef.GetComponent(typeof(mainControl))).zoomMult;
		counterMult = ((mainControl)mainRef.GetComponent(typeof(mainControl))).counterMult;
		
		transform.parent = GameObject.FindWithTag("MainCamera").transform;
		transform.localPosition = new Vector3 (5.685f*-aspectMult*zoomMult, 5.3f*zoomMult, 1);
		
		// scale starts at 0, so this first call already sets it to 0.08 times counterMult.
		updateScale();
	}
	
	public void Update() {
		if (!collected) {
			Vector3 rimRot = rim.transform.localEulerAngles;
			rimRot.z += 1;
			rim.transform.localEulerAngles = rimRot;
		}
		
		updateScale();
	}
	
	private void updateScale() {
		if (scale != scaleTarget) {
			if (scale < scaleTarget) {
				// The step is per frame, not per second. With counterMult 1, growing from 0 to 1
				// takes 13 frames, since 0.08 times 13 is 1.04 and is then clamped.
				scale += 0.08f * counterMult;
				if (scale >= scaleTarget) scale = scaleTarget;
			}
			if (scale > scaleTarget) {
				scale -= 0.08f * counterMult;
				if (scale <= scaleTarget) {
					scale = scaleTarget;
					
					if (stateCurrent == 1) {
						stateCurrent = 2;
						this.renderer.enabled = false;
						rim.renderer.enabled = false;
					}
				}
			}
			
			float s = scale*scaleDefault;
			transform.localScale = new Vector3(s, s, s);	
		}
	}
	
	public void kill() {
		stateCurrent = 1;
		scaleTarget = 0;
	}
	
	/// <summary>
	/// Passing true swaps the spinning rim for the solid coin body.
	/// </summary>
	public void collect(bool com) {
		collected = true;
		if (com) {
			rim.renderer.enabled = false;
			this.renderer.enabled = true;
		}
	}
	
	public void Main() {}
}
