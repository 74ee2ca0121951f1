using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public partial class levelData : MonoBehaviour
{
    public int[] itemID;
    public int[] itemEv;
    public int[] itemQu;
    public int levelX;
    public int levelY;
}
