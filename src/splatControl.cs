/*
 * Animates a splat sprite through 16 cells of a 4×4 sheet at 40 frames per second. It grows from
 * zero to full size at spawn. After kill it shrinks to zero, then asks mainControl to destroy its
 * object.
 */
using UnityEngine;

[System.Serializable]
public class splatControl : MonoBehaviour
{
	private Vector2 texScale;
	
	private float frameCounter;
	private int frame;
	
	private float scale;
	/// <summary>
	/// scale starts at 0, so the splat grows to 1 at 3.5 per second, in about 0.29 s.
	/// </summary>
	private float scaleTarget = 1;
	
	private Vector2 scaleDefault;
	
	private float scaleSpeed = 3.5f;

	public void Awake()
	{
		transform.localEulerAngles = new Vector3(270,180,0);
		
		scaleDefault = new Vector2(20,15);
		
		texScale = new Vector2(1,1);
		texScale.x = 0.25f;
		texScale.y = 0.25f;
		
		drawframe();
		updateScale();
	}
	
	public void Update()
	{
		frameCounter += Time.deltaTime*40;
		
		if (frameCounter >= 1)
		{
			frameCounter -= 1;
			frame++;
			if (frame == 16) frame = 0;
			
			drawframe();
		}
		
		// Scaling runs only while scale differs from its target, so it idles at full size until
		// kill.
		if (scale != scaleTarget) updateScale();
		
	}
	
	private void updateScale()
	{
		if (scale < scaleTarget)
		{
			scale += Time.deltaTime*scaleSpeed;
			
			if (scale >= scaleTarget) scale = scaleTarget;
		}
		
		if (scale > scaleTarget)
		{
			scale -= Time.deltaTime*scaleSpeed;
			
			if (scale <= scaleTarget)
			{
				scale = scaleTarget;
				
				((mainControl)GameObject.FindWithTag("Main").GetComponent(typeof(mainControl))).destroyObj(this.gameObject);
			}
		}
		
		transform.localScale = new Vector3(scale*scaleDefault.x,scale*scaleDefault.y,1);
	}
	
	
	private void drawframe()
	{
		Vector2 texOffset;
		
		// frame%4 picks the column and frame/4, as integer division, picks the row going downward.
		// For example, frame 5 gives (0.25, -0.5).
		texOffset.x = Mathf.Floor(frame%4)*texScale.x;
		texOffset.y = Mathf.Floor(frame/4)*-texScale.y-texScale.y;
		
		renderer.material.SetTextureOffset ("_MainTex", texOffset);
	}
	
	public void kill()
	{
		scaleTarget = 0;
	}
}
