/*
 * Reveals the letters of a logo one at a time: each event number shows a named child, plays its
 * audio, and spawns a splash prefab at its position.
 */
using UnityEngine;

public class oddityLogoControl : MonoBehaviour{
    public GameObject splashObj;
    /// <summary>
    /// Each event number from 1 to 5 needs the matching child to exist, because transform.Find
    /// returns null otherwise. Event 6 only splashes and plays sound, without enabling a renderer.
    /// </summary>
    private void  logoEvent ( int  com  ){
        if (com == 1){
            makeSplash(transform.Find("t_Y").transform.position);
            transform.Find("t_Y").renderer.enabled = true;
            transform.Find("t_Y").audio.Play();
        }
        if (com == 2){
            makeSplash(transform.Find("t_T").transform.position);
            transform.Find("t_T").renderer.enabled = true;
            transform.Find("t_T").audio.Play();
        }
        if (com == 3){
            makeSplash(transform.Find("t_I").transform.position);
            transform.Find("t_I").renderer.enabled = true;
            transform.Find("t_I").audio.Play();
        }
        if (com == 4){
            makeSplash(transform.Find("t_D 1").transform.position);
            transform.Find("t_D 1").renderer.enabled = true;
            transform.Find("t_D 1").audio.Play();
        }
        if (com == 5){
            makeSplash(transform.Find("t_D").transform.position);
            transform.Find("t_D").renderer.enabled = true;
            transform.Find("t_D").audio.Play();
        }
        if (com == 6){
            makeSplash(transform.Find("BONE_O").transform.position);
            transform.Find("BONE_O").audio.Play();
        }
    }
    private void  makeSplash ( Vector3  splashPos  ){
        // The splash is placed at a fixed depth of 0.1 whatever the letter's own z is.
        splashPos.z = 0.1f;
        Quaternion splashRot = new Quaternion(0, 0, 0, 0);
        GameObject newSplash = (GameObject)Instantiate(splashObj, splashPos, splashRot);
    }
}
