/*
 * Holds no state and does nothing: Awake and Main are both empty.
 */
using UnityEngine;
#pragma warning disable 109

[System.Serializable]
public class mobileParticle : MonoBehaviour
{
    // base functions
    public virtual void Awake()
    {
    }

    public virtual void Main()
    {
    }
} // class mobileParticle
