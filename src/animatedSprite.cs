/*
 * Plays a sprite-sheet animation by moving the material's texture offset across a rowX by rowY
 * grid of frames.
 */
using UnityEngine;

[System.Serializable]
public class animatedSprite : MonoBehaviour {
	
	public int rowX = 6;
	public int rowY = 6;
	
	public float animSpeed = 0.5f;
	public int frameLimit = 16;
	public int animOffset;
	
	private float shiftMultX;
	private float shiftMultY;
	
	private int frame;
	private float frameCounter;
	
	public virtual void Awake () {
		shiftMultX = 1.0f / rowX;
		shiftMultY = 1.0f / rowY;
	}
	
	public virtual void Update () {
		//Animation control
		frameCounter += Time.deltaTime * 25;
		// The counter runs at 25 per second and resets to 0, so the surplus is dropped and at most
		// one frame advances per Update.
		if ( frameCounter >= animSpeed ) {
			frameCounter = 0;
			frame++;
			if ( frame == frameLimit ) frame = 0;
			
			drawFrame();
		}
	}
	
	public virtual void drawFrame () {
		Vector2 renderOffset = new Vector2();
		int newFrame = frame + animOffset;
		// Example: rowX 6, rowY 6 and frame 8 give x = 2/6 and y = -1/6.
		renderOffset.x = ( newFrame % rowX ) * shiftMultX;
		renderOffset.y = ( newFrame / rowX ) * -shiftMultY;
		
		
		renderer.material.SetTextureOffset ("_MainTex", renderOffset);
	}
	
}
