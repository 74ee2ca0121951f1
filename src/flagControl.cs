/*
 * Grows the object from scale 0 toward 1 times scaleDefault (4) at 3.5 per second, about 0.29 s to
 * full size; store mode fixes it at 1.7 and stops this. If the scale ever has to shrink to reach
 * the target, the object is removed through mainControl when it gets there.
 */
using UnityEngine;

public class flagControl : MonoBehaviour {

	private Transform[] flag;
	private float scale;
	private float scaleTarget = 1.0f;
	private float scaleDefault = 4.0f;
	private float scaleSpeed = 3.5f;
	private bool inStore = false;

	public void Awake () {
		flag = new Transform[2];
		flag[0] = transform.Find("flag1");
		flag[1] = transform.Find("flag2");
	}

	public void setType (int com) {
		if (com == 0) {
			float newSc = 1.7f;
			transform.localScale = new Vector3(newSc, newSc, newSc);
			inStore = true;
		}
		// Runs one scaling step at once, outside the normal Update loop.
		if (com == 1)
			updateScale();
	}

	public void Update () {

		// The clamps in updateScale land exactly on the target, so this check ends the per-frame
		// updates.
		if (!inStore && scale != scaleTarget)
			updateScale();

	}

	private void updateScale () {
		if (scale < scaleTarget) {
			scale += Time.deltaTime*scaleSpeed;
			if (scale >= scaleTarget)
				scale = scaleTarget;
		}
		if (scale > scaleTarget) {
			scale -= Time.deltaTime*scaleSpeed;
			if (scale <= scaleTarget) {
				scale = scaleTarget;
				GameObject.FindWithTag ("Main").GetComponent<mainControl>().destroyObj(gameObject);
			}
		}
		float tempSc = scale*scaleDefault;
		transform.localScale = new Vector3 (tempSc,tempSc,tempSc);
	}
}
