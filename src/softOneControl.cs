/*
 * hide eases the scale toward com at a rate of 5 per second; once x is at most 0.05, the renderer
 * turns off and the easing stops.
 */
using UnityEngine;

[System.Serializable]
public class softOneControl : MonoBehaviour
{
	private bool hiding;
	private float scaleTarget;

	public void hide(int com)
	{
		hiding = true;
		scaleTarget = com;
	}

	public void Update()
	{
		if (hiding)
		{
			transform.localScale += (Vector3.one * scaleTarget - transform.localScale) * (Time.deltaTime * 5);
			if (transform.localScale.x <= 0.05f)
			{
				renderer.enabled = false;
				hiding = false;
			}
		}
	}
}
