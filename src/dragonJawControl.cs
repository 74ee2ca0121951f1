/*
 * Holds the deadly flag that dragonControl sets on its bones.
 */
using System;
using UnityEngine;

[Serializable]
public class dragonJawControl : MonoBehaviour
{
public bool deadly;

public virtual void Main ()  {
}



}
