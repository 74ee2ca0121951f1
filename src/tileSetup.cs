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
		float num = 1f;
		int num2 = (int)Mathf.Ceil(UnityEngine.Random.value * 2f);
		if (this.id != 3 && this.id != 8)
		{
			int num3 = 270;
			Vector3 localEulerAngles = this.transform.localEulerAngles;
			float num4; localEulerAngles.x = (num4 = (float)num3);
			this.transform.localEulerAngles = localEulerAngles;
		}
		if (this.id == 3)
		{
			num = 3.3f;
			if (num2 == 2)
			{
				int num5 = 180;
				Vector3 localEulerAngles2 = this.transform.localEulerAngles;
				float num6; localEulerAngles2.z = (num6 = (float)num5);
				this.transform.localEulerAngles = localEulerAngles2;
			}
			int num7 = 347;
			Vector3 localEulerAngles3 = this.transform.localEulerAngles;
			float num8; localEulerAngles3.x = (num8 = (float)num7);
			this.transform.localEulerAngles = localEulerAngles3;
		}
		if (this.id == 4)
		{
			num = 5f;
			int num9 = 180;
			Vector3 localEulerAngles4 = this.transform.localEulerAngles;
			float num10; localEulerAngles4.z = (num10 = (float)num9);
			this.transform.localEulerAngles = localEulerAngles4;
		}
		if (this.id == 5)
		{
			num = 3.55f;
			int num11 = 180;
			Vector3 localEulerAngles5 = this.transform.localEulerAngles;
			float num12; localEulerAngles5.z = (num12 = (float)num11);
			this.transform.localEulerAngles = localEulerAngles5;
		}
		if (this.id == 6)
		{
			num = 6.25f;
			int num13 = 180;
			Vector3 localEulerAngles6 = this.transform.localEulerAngles;
			float num14; localEulerAngles6.z = (num14 = (float)num13);
			this.transform.localEulerAngles = localEulerAngles6;
		}
		if (this.id == 7)
		{
			num = 8f;
		}
		if (this.id == 8)
		{
			num = 4f;
		}
		this.transform.localScale = new Vector3(num, num, num);
		if (this.id == 5 && num2 == 2)
		{
			float num15 = this.transform.localScale.x * -1f;
			Vector3 localScale = this.transform.localScale;
			float num16; localScale.x = (num16 = num15);
			this.transform.localScale = localScale;
		}
	}

	public void Update()
	{
		if (this.id == 7)
		{
			float num = this.transform.localEulerAngles.y + Time.deltaTime * (float)25;
			Vector3 localEulerAngles = this.transform.localEulerAngles;
			float num2; localEulerAngles.y = (num2 = num);
			this.transform.localEulerAngles = localEulerAngles;
		}
	}
}
