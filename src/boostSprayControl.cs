/*
 * Keeps this object 0.8 units in front of the object tagged "Player", looking the player up again
 * every frame.
 */
using UnityEngine;
using System;

[System.Serializable]
public class boostSprayControl : MonoBehaviour
{
    public boostSprayControl()
    {

    }

    public void Update()
    {
        GameObject player = GameObject.FindWithTag("Player");

        transform.position = player.transform.position + (player.transform.forward * .8f);
    }
}
