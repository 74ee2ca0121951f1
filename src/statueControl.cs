/*
 * Sets the local rotation to (270, 180, 0) when the object wakes.
 */
using UnityEngine;

[System.Serializable]
public class statueControl : MonoBehaviour
{
	public void Awake()
	{
		transform.localEulerAngles = new Vector3(270,180,0);
	}
}
