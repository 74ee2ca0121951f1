/*
 * Keeps one hat on the axolotl. Awake builds the prefab array in the order of hat numbers and
 * applies the hatCurrent stored on the MAIN object's mainControl. changeHat destroys the current
 * hat, spawns the new prefab, sets it up with com 0 and parents it to the axolotl's main bone.
 */
using System;
using UnityEngine;

[Serializable]
public class hatHandler : MonoBehaviour
{
	public GameObject hatWoollyObj,hatCapObj,hatSantaObj,hatUshankaObj,hatTopObj,hatBandanna,hatPirate,hatHorned,hatWizard,hatCrown;
	GameObject[] hatHolder;
	/// <summary>
	/// -1 means no hat; changeHat(-1) removes the hat and spawns nothing.
	/// </summary>
	int hatCurrent=-1;
	
	public virtual void  Awake ()
	{
		hatHolder=new GameObject[]{hatWoollyObj,hatCapObj,hatSantaObj,hatUshankaObj,hatTopObj,hatBandanna,hatPirate,hatHorned,hatWizard,hatCrown};
		changeHat(((mainControl)GameObject.Find("MAIN").GetComponent(typeof(mainControl))).hatCurrent);
	}
	
	public virtual void  changeHat (int newHat)
	{
		
		if (hatCurrent > -1) {
			// Removes the first object tagged "hat" that the search returns.
			Destroy(GameObject.FindWithTag("hat"));
		}
		
		hatCurrent = newHat;
		if(hatCurrent>-1){
		GameObject newHatObj=(GameObject)Instantiate(hatHolder[newHat],transform.position,transform.rotation);
		((hatControl)newHatObj.GetComponent(typeof(hatControl))).setType(newHat,0);
		
		
		Transform nhot= newHatObj.transform;
		nhot.parent=transform.Find("axolotl/BONE MAIN");
		// Fixed local rotation that lines the hat up with the bone; the position is zeroed after
		// parenting so the hat sits on the bone.
		nhot.localRotation=new Quaternion(0.5f,-0.5f,-0.5f,0.5f);
		newHatObj.transform.localPosition=Vector3.zero;
		}
	}
	
	public virtual void  Update ()
	{
	}
}
