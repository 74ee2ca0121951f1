/*
 * Launches a falling jellyfish. On creation it shifts sideways by up to 5 units either way and
 * gets one random push: sideways up to 82.5 and backward between 225 and 375. It then spins by its
 * sideways velocity until it passes z -10, when mainControl removes it.
 */
using UnityEngine;

[System.Serializable]
public class jellyfishFallControl: MonoBehaviour {
	
	public void Awake () {
	
		//randomize drop pos
		
		Vector3 speedPosMod = Vector3.zero;
		
		float xPos = this.transform.position.x;
		
		float tempMod = (Mathf.Ceil(Random.value*100)-50)*0.1f;
		
		xPos += tempMod;
	
		Vector3 tempPos = this.transform.position;
		tempPos.x = xPos;
		this.transform.position = tempPos;
	
		speedPosMod.x = (Mathf.Ceil(Random.value*100)-50)*1.65f;
		speedPosMod.z = (Mathf.Ceil(Random.value*50)+75)*-3f;
		
		this.rigidbody.AddForce(speedPosMod);
		
		this.transform.Find("jellyfish").animation["idle"].speed = 2.65f;
	
	}
	
	public void Update () {
		
		//rotation
		this.transform.Rotate(this.transform.up * Time.deltaTime * this.rigidbody.velocity.x * 225);

	
		//delete
		if(this.transform.position.z < -10) GameObject.FindWithTag("Main").GetComponent<mainControl>().destroyObj(this.gameObject);
	}
}
