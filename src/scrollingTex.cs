/*
 * Scrolls a material's main texture on x, y or both at a steady rate. It loops each time a counter
 * gaining 50 per second passes offsetMax.
 */
using UnityEngine;

[System.Serializable]
public class scrollingTex : MonoBehaviour {
	float offsetCounter;
	float offsetMult;
	
	public int offsetMax;
	public bool xScroller;
	public bool yScroller;
	public bool dirInverted;

public scrollingTex () {
	offsetMult = 0.01f;
	offsetMax = 100;
	yScroller = true;
}

    public void  Start () {
	setMult();
}

public void  Update () {
	offsetCounter += Time.deltaTime * 50;
	if (offsetCounter >= offsetMax) offsetCounter -= offsetMax;
		
	Vector2 shiftVal; shiftVal = new Vector2();
	
	float offDouble = offsetCounter*-offsetMult;
	
	float xshift = 0;
	float yshift = 0;
	
	if (xScroller) {
		xshift = offDouble;
		if (dirInverted) xshift *= -1;
	}
	
	if (yScroller) {
		yshift = offDouble;
		if (dirInverted) yshift *= -1;
	}
	
	shiftVal = new Vector2(xshift, yshift);
	renderer.material.SetTextureOffset("_MainTex", shiftVal);
}

/// <summary>
/// Recomputed only in Start, so a later change to offsetMax needs another call. With the default of
/// 100, the offset runs from 0 to -1 over 2 s.
/// </summary>
public void  setMult () {
	offsetMult = 1.0f/offsetMax;
}

}
