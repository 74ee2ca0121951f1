/*
 * Shows one countdown digit in front of the camera, taken from a 4 by 3 sprite sheet. startUp
 * picks the frame, tint and sound pitch from the digit. A state machine then runs it: state 0
 * grows from 1 to 1.2 in colourArray[3] and switches to the digit's colour. State 1 shrinks back
 * to 1, state 2 holds for 0.7 seconds, and state 3 shrinks and fades. The object is destroyed
 * through mainControl when alpha reaches zero, so colourArray needs at least four entries.
 */
using UnityEngine;

[System.Serializable]
public class countDownControl : MonoBehaviour {
	
	private Vector2 texScale;
	
	private float scale = 1f;
	private float scaleTarget = 1.2f;
	private float scaleSpeed = 4.5f;
	private float scaleDefault = 4.5f;
	
	private int state = 0;
	private float stateCounter = 0;
	
	private float alpha = 0.5f;
	private float alphaTarget = 0.5f;
	
	public Color[] colourArray;
	private int colour = 0;
	
	public void Awake() {
		transform.localEulerAngles = new Vector3(270f, 180f, 0f);
		
		transform.parent = GameObject.FindWithTag("MainCamera").transform;
		transform.localPosition = new Vector3(0f, 1.25f, 4f);
		
		texScale = new Vector2(1f, 1f);
		texScale.x = 1f/4f;
        texScale.y = 1f/3f;
	}
	
	public void startUp(int com) {
		
		drawFrame(com);
		
		//set pitch/colour
		if (com == 3) colour = 0;
		if (com == 2) colour = 1;
		if (com == 1) colour = 2;
		// Pitch rises as the count falls: 3 gives 0.88 and 1 gives 1.01.
		this.audio.pitch = 1.075f - (com*0.065f);
		this.audio.Play();
		this.renderer.material.SetColor("_TintColor", colourArray[3]);
		updateScale();
	}
	
	public void Update() {
		stateCounter += Time.deltaTime;
		
		if (state == 2) {
			if (stateCounter >= 0.7f){
				// Fading from 0.5 at 2 per second takes 0.25 seconds. The object is destroyed
				// then, before the one-second shrink can finish.
				scaleTarget = 0;
				alphaTarget = 0;
				scaleSpeed = 1;
				state += 1;
				stateCounter = 0;
			}	
		}
		
		if (scale != scaleTarget) updateScale();
		if (alpha != alphaTarget) updateAlpha();
	}
	
	private void updateScale() {
		if (scale < scaleTarget) {
			scale += scaleSpeed * Time.deltaTime;
			if (scale >= scaleTarget) {
				scale = scaleTarget;
				if (state == 0) {
					state = 1;
					stateCounter = 0;
					scaleTarget = 1f;
					this.renderer.material.SetColor("_TintColor", colourArray[colour]);
				}
			}
		}
		if (scale > scaleTarget) {
			scale -= scaleSpeed * Time.deltaTime;
			if (scale <= scaleTarget) {
				scale = scaleTarget;
				if (state == 1) {
					state = 2;
					stateCounter = 0;
				}
			}
		}
		
		float s = scale*scaleDefault;
		transform.localScale = new Vector3(s, s, 1);
	}
	
	private void updateAlpha() {
		
		// alpha only ever falls; it starts equal to its target, so nothing fades until state 3
		// sets the target to 0.
		if (alpha > alphaTarget) {
			alpha -= Time.deltaTime * 2;
			if (alpha <= alphaTarget) {
				alpha = alphaTarget;
				((mainControl)GameObject.FindWithTag("Main").GetComponent(typeof(mainControl))).destroyObj(this.gameObject);
			}
		}
		
		Color c = colourArray[colour];
		c.a = alpha;
		this.renderer.material.SetColor("_TintColor", c);	
	}
	
	private void drawFrame(int frame) {
		Vector2 offset = Vector2.zero;
		// Row-major frames with four per row. For example, frame 5 gives column 1 and row 1, so
		// the offset is x 0.25 and y minus two thirds. The offset goes down one row, because the
		// texture's v axis runs upward.
		offset.x = Mathf.Floor(frame % 4f)*texScale.x;
        offset.y = Mathf.Floor(frame/4f)*-texScale.y - texScale.y;
		this.renderer.material.SetTextureOffset("_MainTex", offset);
	}
	
	public void Main() {}
}
