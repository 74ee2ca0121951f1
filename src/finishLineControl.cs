/*
 * Shows a zone texture on the finish line and plays a finish sound per racer.
 */
using UnityEngine;

public class finishLineControl : MonoBehaviour {

	public Texture[] texArray;

	public void setType (int zone) {
		// Zone 2 uses texArray[0]; zones 0 and 1 keep the default texture.
		if (zone > 1)
			renderer.material.mainTexture = texArray[zone-2];
	}

	public void racerFinished (int rank) {
		if (rank > 1) {
			// Pitch drops 0.05 per rank, e.g. rank 2 gives 1.15 and rank 5 gives 1.0.
			audio.pitch = 1.25f-rank*0.05f;
			GetComponent<soundControl>().playDist();
		}else {
			Transform finishFirstFX = transform.Find ("fx_finishFirst");
			finishFirstFX.GetComponent<soundControl>().playDist();
		}
	}
}
