/*
 * Collects the positions of all lavaBottom-tagged objects into lavaPos, flattened to y 0, in the
 * order Unity returns them.
 */
using UnityEngine;

[System.Serializable]
public class lavaLoc: MonoBehaviour {
	
	public Vector3[] lavaPos;
	
	public void startUp(int lavaTotal) {
	
		lavaPos = new Vector3[lavaTotal];
	

			int current = 0;	
			
			GameObject[] holes = GameObject.FindGameObjectsWithTag("lavaBottom");
			
			foreach(GameObject obj in holes) {
			
				Vector3 tempV = obj.transform.position;
				tempV.y = 0;
				
				lavaPos[current] = tempV;
				
				current ++;
			}
		
		
	}
}
