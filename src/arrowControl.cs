/*
 * Animates an arrow through an 18-frame loop on a 3-by-6 texture sheet and shows or hides it.
 * setType runs first and fixes whether the arrow is singular (turned to a direction and grown or
 * shrunk) or grouped (tagged and blinked). appear starts a show or hide. Update advances frames
 * and effects only while state is below 10.
 */
using UnityEngine;

public class arrowControl : MonoBehaviour {

	public int ID;

	float frameCounter;
	int frame;
	int animSpeed = 25;

	Vector2 texScale;

	Color[] colour;
	bool singular;

	float scale;
	float scaleTarget = 1;
	Vector2 scaleDefault;

	/// <summary>
	/// state 0 is shown and steady, 1 is flickering in, 2 is flickering out, and 10 is idle with
	/// nothing updated.
	/// </summary>
	int state = 10;

	float fCounter;
	bool fOn;
	int fTotal;

	bool isMenu;

	public void Awake() {
		scaleDefault = new Vector2(11, 5.5f);
	}

	public void setType(int ev, int q, int zone, bool s, Texture arrowTex) {

		singular = s;

		if (singular) {
			// ev is halved and floored into a 45-degree step, offset by -90; ev 3 gives
			// floor(1.5)=1, so 45-90 = -45 degrees.
			int ang = (int)((Mathf.Floor(ev * 0.5f) * 45) - 90);
			transform.localEulerAngles = new Vector3(270, 180, ang);
		}else {
			tag = "arrow";
		}


		if (!singular || (q > 0 && q < 9 || q == 100)) {
			texScale = new Vector2(1, 1);
			texScale.x = 1/3f;
			texScale.y = 1/6f;
			GetComponent<Renderer>().material.SetTextureScale("_MainTex", texScale);
			GetComponent<Renderer>().material.mainTexture = arrowTex;

			drawFrame();
			if (singular) updateScale();
		}
		ID = q;
		if (q == 9) {
			if (singular) {
				var newScale = transform.localScale;
				newScale.x *= 0.8f;
				newScale.y *= 0.8f;
				transform.localScale = newScale;
				scaleDefault *= 0.8f;
			}else{
				animSpeed = 35;
			}

		}
	}

	public void Update() {
		if (state < 10) {
			frameCounter += Time.deltaTime*animSpeed;

			if (frameCounter >= 1) {
				frameCounter--;
				frame++;
				if (frame == 18) {
					frame = 0;
				}
				drawFrame();
			}

			if (!isMenu) {
				if (singular) {
					updateScale();
				}else{
					if (state == 1 || state == 2) {
						updateFlicker();
					}
				}
			}
		}
	}

	void updateFlicker() {
		fCounter += Time.deltaTime*22;
		if (fCounter >= 1) {
			fCounter--;
			fOn = !fOn;
			newFlicker();

			// fTotal counts only off-to-on toggles, so 9 counts take 18 toggles, about 0.8 s at 22
			// toggles per second; state 1 ends visible and state 2 ends hidden.
			if (fOn) {
				fTotal--;
				if (fTotal == 0) {
					if (state == 1) {
						state = 0;
					}else if (state == 2){
						GetComponent<Renderer>().enabled = false;
						state = 10;
					}
				}
			}
		}
	}

	void newFlicker() {
		GetComponent<Renderer>().enabled = fOn;
	}

	void updateScale() {
		if (scale != scaleTarget) {
			if (scale < scaleTarget) {
				scale += Time.deltaTime*4;
				if (scale >= scaleTarget) scale = scaleTarget;
			}else if (scale > scaleTarget){
				scale -= Time.deltaTime*4;
				// Only shrinking ends the effect: reaching the target from above hides the
				// renderer and idles the arrow.
				if (scale <= scaleTarget) {
					scale = scaleTarget;
					GetComponent<Renderer>().enabled = false;
					state = 10;
				}
			}

			transform.localScale = new Vector3(scale*scaleDefault.x, scale*scaleDefault.y, 1);
		}
	}

	void drawFrame() {
		var zReturn = new Vector2();

		zReturn.x = Mathf.Floor(frame%3)*texScale.x;
		// frame/3 is integer division, so a frame maps to column frame%3 and row frame/3, with
		// rows stepping down through negative offsets; frame 4 gives x = 1/3 and y = -1/6 - 1/6 =
		// -1/3.
		zReturn.y = -Mathf.Floor(frame/3)*texScale.y-texScale.y;

		GetComponent<Renderer>().material.SetTextureOffset("_MainTex", zReturn);
	}

	public void setMenu() {
		isMenu = true;

		transform.localScale = new Vector3(11, 5.5f, 1)*0.8f;
		animSpeed = 37;
		state = 0;
		GetComponent<Renderer>().enabled = true;
	}

	public void appear(bool com) {
		if (com) {
			if (singular) {
				state = 0;
				scaleTarget = 1;
			}else{
				state = 1;

				fTotal = 9;
				fCounter = 0;
				fOn = false;
				newFlicker();
			}
			GetComponent<Renderer>().enabled = true;
		} else {
			// A hide is ignored unless the arrow is fully shown, so a hide requested during a
			// flicker-in is dropped.
			if (state == 0) {
				if (singular) {
					scaleTarget = 0;
				}else{
					state = 2;

					fTotal = 9;
					fCounter = 0;
					fOn = false;
					newFlicker();
				}
			}
		}
	}
}
