/*
 * Plays its sound from munch only while alive is true.
 */
using UnityEngine;

[System.Serializable]
public class dragonAnimControl : MonoBehaviour {
	
	public bool alive = false;
	
	public void munch()
	{
		if(alive)
		{
			GetComponent<soundControl>().playDist();
		}
	}
}
