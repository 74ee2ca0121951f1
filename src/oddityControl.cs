/*
 * A camera-attached element that pops into view with a scale animation and can later be shrunk
 * away. startUp must run first: it stores the texture slot that setPos and the other methods use
 * to index texNormal and to choose sizes, and it hides the renderer. setPos parents the object to
 * the main camera, places it by layout index and slot, and computes the full-size and collapsed
 * scales. Update eases localScale toward scaleTarget every frame and runs a timed state machine.
 * kill shrinks the element and hides it.
 */
using UnityEngine;

public class oddityControl : MonoBehaviour{
    private int state = 1;
    private float stateCounter;
    private Vector3 scaleTarget;
    private Vector3 scaleMax;
    private Vector3 scaleMin;
    /// <summary>
    /// Fraction of the remaining scale gap closed per second; at 60 fps it closes about 9% of the
    /// gap each frame.
    /// </summary>
    private float scaleRate = 5.5f;

    private bool functional;

    public Texture[] texNormal;
    public Texture[] texClicked;

    private int isMobile;

    private int texSlot;


    public  virtual void  startUp ( int  com  ){
        texSlot = com;
        transform.localEulerAngles = new Vector3(270, 180, 0);
        isMobile = GameObject.FindWithTag("Main").GetComponent<mainControl>().isMobile;
        renderer.material.mainTexture = texNormal[texSlot];
        renderer.enabled = false;
    }
    /// <summary>
    /// The layout index and slot pair decides position and size; pairs not matched here keep the
    /// previous localPosition and the default size of 18.
    /// </summary>
    public virtual void  setPos ( int  com  ){
        transform.parent = GameObject.FindWithTag("MainCamera").transform;
        float scaleValue = 18.0f;
        if (com == 0){
            transform.localPosition = new Vector3(0, -5.5f, 7);
            if (texSlot == 0){
                scaleValue = 11;
            }
            if (texSlot == 1){
                scaleValue = 18;
            }
        }
        if (com == 1){
            transform.localPosition = new Vector3(-5.6f, -6, 2.5f);
            scaleValue = 15;
        }
        if (com == 2){
            if (texSlot == 1){
                transform.localPosition = new Vector3(5.6f, -6, 2.5f);
                scaleValue = 15;
            }
            if (texSlot == 2){
                transform.localPosition = new Vector3(6.84f, -5.1f, 2.5f);
                scaleValue = 6.5f;
            }
        }
        if (com == 3){
            if (texSlot == 0){
                transform.localPosition = new Vector3(-6.53f, -5.65f, 7);
                scaleValue = 11;
            }
            if (texSlot == 2){
                transform.localPosition = new Vector3(7.2f, -5.29f, 7);
                scaleValue = 6.5f;
            }
        }
        // Height is a fixed ratio of width for each slot: slot 0 at com 0 gives 11 × 5.5 and slot
        // 1 at com 1 gives 15 × 2.3325.
        if (texSlot == 0){
            scaleMax = new Vector3(scaleValue, scaleValue * 0.5f, 1);
        }
        if (texSlot == 1){
            scaleMax = new Vector3(scaleValue, scaleValue * 0.1555f, 1);
        }
        if (texSlot == 2){
            scaleMax = new Vector3(scaleValue, scaleValue, 1);
        }
        // The collapsed scale keeps 65% of the width and zero height, so growing and shrinking
        // mostly show as a vertical stretch, for example from 7.15 × 0 up to 11 × 5.5.
        scaleMin = Vector3.zero;
        scaleMin.z = 1;
        scaleMin.x = scaleValue * 0.65f;
        scaleTarget = scaleMin;
        transform.localScale = scaleTarget;
    }
    public virtual void  Update (){
        transform.localScale += (scaleTarget - transform.localScale) * (Time.deltaTime * scaleRate);
        if (state > 0){
            // The counter runs at 25 units per second, so state 1 waits 0.44 s before the element
            // appears and state 2 marks it functional 0.18 s later.
            stateCounter += Time.deltaTime * 25;
            if (state == 1 && stateCounter >= 11){
                scaleTarget = scaleMax;
                renderer.enabled = true;

                state ++;
                stateCounter = 0;
            }
            if (state == 2 && stateCounter >= 4.5f){
                functional = true;
                state = 0;
                stateCounter = 0;
            }
            // States 3 and 4 restore the normal texture, grow the element again, and then mark it
            // functional after 0.2 s.
            if (state == 3 && stateCounter >= 3.5f){
                scaleTarget = scaleMax;
                renderer.material.mainTexture = texNormal[texSlot];
                state ++;
                stateCounter = 0;
            }
            if (state == 4 && stateCounter >= 5){
                functional = true;
                state = 0;
                stateCounter = 0;
            }
            if (state == 5){
                // The shrink speeds up as scaleRate rises by 20 per second from the 3.5 set in
                // kill. Once the height drops to 0.05 or less, the scale snaps to its target and
                // the element is hidden.
                scaleRate += Time.deltaTime * 20;
                if (transform.localScale.y <= 0.05f){
                    state = 0;
                    renderer.enabled = false;
                    transform.localScale = scaleTarget;
                }
            }
        }
    }
    public virtual void  kill (){
        state = 5;
        stateCounter = 0;
        scaleRate = 3.5f;
        functional = false;
        scaleTarget = scaleMin;
        renderer.material.mainTexture = texNormal[texSlot];
    }
    public virtual void  clicked ( Vector3  clickPoint  ){
    }
}
