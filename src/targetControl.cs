/*
 * A floating target that grows in from zero to its prefab scale, bobs 0.25 above and below its
 * base and spins spinSpeed degrees a second. kill shrinks it, and it is destroyed once its x scale
 * reaches 0.08.
 */
using UnityEngine;

[System.Serializable]
public class targetControl : MonoBehaviour
{
	private Vector3 scaleTarget;
	private Vector3 posBase;
	private float bobCounter;
	private float spinSpeed;
	private bool dead;

	public void Awake()
	{
		scaleTarget = transform.localScale;
		transform.localScale = Vector3.zero;
		posBase = transform.position;
	}

	public void setType(float height, int type)
	{
		posBase = transform.position;
		posBase.y += height;
		transform.position = posBase;
		// The type number doubles as the spin rate.
		spinSpeed = type;
	}

	public void Update()
	{
		transform.localScale += (scaleTarget - transform.localScale) * (Time.deltaTime * 6);

		bobCounter += Time.deltaTime * 4;
		Vector3 pos = posBase;
		pos.y += Mathf.Sin(bobCounter) * 0.25f;
		transform.position = pos;
		transform.Rotate(Vector3.up * spinSpeed * Time.deltaTime);

		if (dead && transform.localScale.x <= 0.08f)
			((mainControl)GameObject.FindWithTag("Main").GetComponent(typeof(mainControl))).destroyObj(gameObject);
	}

	public void kill()
	{
		dead = true;
		scaleTarget = Vector3.zero;
	}
}
