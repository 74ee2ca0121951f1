/*
 * Places one background piece. Awake mirrors it on x with a random choice and gives it a random
 * size from 17.5 to 22.75. setPos puts it on a grid centred on the middle cell and adds a small
 * random offset.
 */
using System;
using UnityEngine;

[Serializable]
public class gardenBGControl : MonoBehaviour
{
	public virtual void  Awake ()
	{
		transform.localEulerAngles=new Vector3(270,180,0);
		int heightType=1;
		int dif=(int)Mathf.Ceil(UnityEngine.Random.value*2);
		if(dif==1)heightType=-1;
		float size=(Mathf.Ceil(UnityEngine.Random.value*30)+100)*0.175f;
		transform.localScale=new Vector3(size*heightType,size*1.18f,1);
	}
	
	public virtual void  setPos(float bgX, float bgZ, int bgXTotal, int bgZTotal)
	{
		int bgXOffset=(int)Mathf.Round(bgXTotal*0.5f);
		int bgZOffset=(int)Mathf.Round(bgZTotal*0.5f);
		// Cells are 12 apart on x and 16 on z. With bgXTotal 4 the offset is 2, so bgX 3 gives
		// x=12. The jitter then adds up to ±4 on x and z.
		Vector3 curVector=new Vector3((bgX-bgXOffset)*12,0,(bgZ-bgZOffset)*16);
		Vector3 newVector=Vector3.zero;
		newVector.x=(Mathf.Round(UnityEngine.Random.value*100)-50)*0.08f;
		newVector.z=(Mathf.Round(UnityEngine.Random.value*100)-50)*(-0.08f);
		transform.position=curVector+newVector;
	}
	
}
