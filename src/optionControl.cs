/*
 * Defines an empty Update, so the component has no per-frame behaviour.
 */
using UnityEngine;

public class optionControl : MonoBehaviour{
    public virtual void  Update (){
    }
}
