/*
 * Sets a tile's rotation and uniform scale once from its id, with a random flip for ids 3 and 5,
 * and spins id 7 tiles every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class tileSetup : MonoBehaviour
{
	public int id;

	public bool canMerge;

	public tileSetup()
	{
		this.canMerge = true;
	}

	public void Awake()
	{
		float scale = 1f;
		// Almost always 1 or 2 with roughly even odds, and only 2 triggers a flip.
		int flipRand = (int)Mathf.Ceil(UnityEngine.Random.value * 2f);
		// Ids 3 and 8 skip the 270 tilt; id 3 gets its own 347 tilt below.
		if (this.id != 3 && this.id != 8)
		{
			Vector3 localEulerAngles = this.transform.localEulerAngles;
			localEulerAngles.x = 270;
			this.transform.localEulerAngles = localEulerAngles;
		}
		if (this.id == 3)
		{
			scale = 3.3f;
			if (flipRand == 2)
			{
				Vector3 localEulerAngles2 = this.transform.localEulerAngles;
				localEulerAngles2.z = 180;
				this.transform.localEulerAngles = localEulerAngles2;
			}
			Vector3 localEulerAngles3 = this.transform.localEulerAngles;
			localEulerAngles3.x = 347;
			this.transform.localEulerAngles = localEulerAngles3;
		}
		if (this.id == 4)
		{
			scale = 5f;
			Vector3 localEulerAngles4 = this.transform.localEulerAngles;
			localEulerAngles4.z = 180;
			this.transform.localEulerAngles = localEulerAngles4;
		}
		if (this.id == 5)
		{
			scale = 3.55f;
			Vector3 localEulerAngles5 = this.transform.localEulerAngles;
			localEulerAngles5.z = 180;
			this.transform.localEulerAngles = localEulerAngles5;
		}
		if (this.id == 6)
		{
			scale = 6.25f;
			Vector3 localEulerAngles6 = this.transform.localEulerAngles;
			localEulerAngles6.z = 180;
			this.transform.localEulerAngles = localEulerAngles6;
		}
		if (this.id == 7)
		{
			scale = 8f;
		}
		if (this.id == 8)
		{
			scale = 4f;
		}
		this.transform.localScale = new Vector3(scale, scale, scale);
		// The mirror comes after the uniform scale is set, so that assignment does not undo it.
		if (this.id == 5 && flipRand == 2)
		{
			float scaleX = this.transform.localScale.x * -1f;
			Vector3 localScale = this.transform.localScale;
			localScale.x = scaleX;
			this.transform.localScale = localScale;
		}
	}

	public void Update()
	{
		if (this.id == 7)
		{
			// Turns at 25 degrees per second around local y.
			float rotY = this.transform.localEulerAngles.y + Time.deltaTime * 25;
			Vector3 localEulerAngles = this.transform.localEulerAngles;
			localEulerAngles.y = rotY;
			this.transform.localEulerAngles = localEulerAngles;
		}
	}
}
