/*
 * Configures a legacy ParticleEmitter. Awake can switch the texture by level zone and scales
 * emission counts by the global particle multiplier. setSize and setLife apply sizes and lifetimes
 * with optional ±15% spread.
 */
using UnityEngine;

public class particleControl : MonoBehaviour{
    public Texture tex2;
    public Texture tex3;
    public Texture tex4;
    public bool texSwap;
    public virtual void  Awake (){
        if (texSwap){
            // Only zones 2, 3 and 4 swap the texture; any other zone keeps the material's own
            // texture.
            int zone = GameObject.FindWithTag("GameController").GetComponent<levelControl>().zone;
            if (zone == 2){
                renderer.material.mainTexture = tex2;
            }
            if (zone == 3){
                renderer.material.mainTexture = tex3;
            }
            if (zone == 4){
                renderer.material.mainTexture = tex4;
            }
        }
        // With pMult 0.5, an emitter set to 10–20 particles emits 5–10.
        float pMult = GameObject.FindWithTag("Main").GetComponent<mainControl>().pMult;
        GetComponent<ParticleEmitter>().minEmission = GetComponent<ParticleEmitter>().minEmission * pMult;
        GetComponent<ParticleEmitter>().maxEmission = GetComponent<ParticleEmitter>().maxEmission * pMult;
    }
    public virtual void  setSize ( float  newSize , bool  adjustable  ){
        if (adjustable){
            // Spreads sizes by 15% each way, so a size of 2 becomes 1.7 to 2.3; non-adjustable
            // sizes are exact.
            GetComponent<ParticleEmitter>().minSize = newSize - newSize * 0.15f;
            GetComponent<ParticleEmitter>().maxSize = newSize + newSize * 0.15f;
        }
        else{
            GetComponent<ParticleEmitter>().minSize = newSize;
            GetComponent<ParticleEmitter>().maxSize = newSize;
        }
    }
    public virtual void  setLife ( float  newLife  ){
        // Lifetime always gets ±15% spread, so a life of 4 gives 3.4 to 4.6 seconds.
        GetComponent<ParticleEmitter>().minEnergy = newLife - newLife * 0.15f;
        GetComponent<ParticleEmitter>().maxEnergy = newLife + newLife * 0.15f;
    }
}
