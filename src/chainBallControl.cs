/*
 * Turns the chain ball 180 degrees about y on Awake. setType(1) switches it to the "swing2"
 * animation, and playSwingSound plays a distance-based sound through soundControl.
 */
using UnityEngine;
using System;

[System.Serializable]
public class chainBallControl : MonoBehaviour
{
    public chainBallControl()
    {

    }

    public void Awake()
    {
        transform.localEulerAngles = new Vector3(0, 180, 0);
    }

    public void setType(int com)
    {
        if (com == 1) animation.Play("swing2");
    }

    private void playSwingSound()
    {
        (GetComponent(typeof(soundControl)) as soundControl).playDist();
    }
}
