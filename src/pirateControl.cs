/*
 * Shows a red text message through the attached textHandler when the object starts.
 */
using UnityEngine;

public class pirateControl : MonoBehaviour{
    public virtual void  Start (){
        GetComponent<textHandler>().createText("WRONG URL!!", 0, 0, 0, 2.3f, 15, "middle", 0, "red", 0);
    }
}
