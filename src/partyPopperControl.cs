/*
 * Spawns a fan of six streamer strands from a fixed height. setType can turn the popper 37 degrees
 * either way, moves it 2.25 units forward, and then instantiates the strands, giving each its own
 * angle and an alternating wobble direction.
 */
using UnityEngine;

public class partyPopperControl : MonoBehaviour{
    public GameObject[] strands;
    public GameObject ppStrandObj;
    public virtual void  Awake (){
        Vector3 pos = transform.position;
        pos.y = 5.75f;
        transform.position = pos;
    }
    public virtual void  setType ( int  com  ){
        float rotAdder;
        // Only types 2 and 3 turn the popper; other values keep its heading.
        if (com == 3){
            rotAdder = transform.localEulerAngles.y + 37;
            Vector3 angles = transform.localEulerAngles;
            angles.y = rotAdder;
            transform.localEulerAngles = angles;
        }
        if (com == 2){
            rotAdder = transform.localEulerAngles.y - 37;
            Vector3 angles = transform.localEulerAngles;
            angles.y = rotAdder;
            transform.localEulerAngles = angles;
        }
        transform.position = transform.position + transform.forward * 2.25f;
        int totalStrands = 6;
        bool upDownToggle = false;
        strands = new GameObject[totalStrands];
        for (int i = 0; i < totalStrands; i++){
            GameObject newStrand = (GameObject)Instantiate(ppStrandObj, transform.position, transform.rotation);
            // Strand angles are −45, −30, −15, 0, 15 and 30 degrees relative to the popper's
            // heading.
            float strandAngle = i * 15 - 45;
            newStrand.GetComponent<partyPopperStrand>().setType(strandAngle, upDownToggle);
            strands[i] = newStrand;
            // Alternating the flag makes every second strand start its wobble in the opposite
            // direction.
            upDownToggle = !upDownToggle;
        }
    }
    public virtual void  Update (){
    }
}
