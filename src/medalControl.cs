/*
 * Shows a medal sprite that grows from nothing to full size and can shrink away again. startUp
 * picks the sprite cell and the size factor. Update then steps scale toward scaleTarget by
 * scaleSpeed each frame, and reaching the target while shrinking destroys the object through
 * mainControl.destroyObj.
 */
#pragma warning disable 1591

[System.Serializable]
public class medalControl : UnityEngine.MonoBehaviour {
    private UnityEngine.Vector2 texScale;
    private float scale;
    private float scaleTarget = 1.0f;
    private float scaleSpeed = 0.075f;
    private float scaleDefault = 1.0f;
    public virtual void Awake(){
        texScale = new UnityEngine.Vector2(0.5f, 0.5f);
        this.transform.localEulerAngles = new UnityEngine.Vector3(270, 180, 0);
    }
    public virtual void startUp(int com, int medalType){
        UnityEngine.GameObject main = UnityEngine.GameObject.FindWithTag("Main");
        // Scales the step by counterMult so growth keeps its speed at 30 fps: at 0.075 per frame,
        // reaching 1 takes 14 frames (13 steps give 0.975 and the 14th is clamped).
        scaleSpeed = (0.075f * ((mainControl)(main.GetComponent(typeof(mainControl)))).counterMult);
        this.drawFrame(medalType);
        if (((com == 0) || (com == 2))) {
            scaleDefault = 2;
        }
        if ((com == 1)) {
            // Example: with zoomMult 0.75 the full size is 2.75 × 0.75 = 2.0625.
            scaleDefault = (2.75f * ((mainControl)(main.GetComponent(typeof(mainControl)))).zoomMult);
        }
    }
    public virtual void Update(){
        if ((scale != scaleTarget)) {
            this.updateScale();
        }
    }
    private void updateScale(){
        if ((scale < scaleTarget)) {
            scale += scaleSpeed;
            if ((scale >= scaleTarget)) {
                scale = scaleTarget;
            }
        }
        if ((scale > scaleTarget)) {
            scale -= scaleSpeed;
            if ((scale <= scaleTarget)) {
                scale = scaleTarget;
                UnityEngine.GameObject main = UnityEngine.GameObject.FindWithTag("Main");
                ((mainControl)(main.GetComponent(typeof(mainControl)))).destroyObj(this.gameObject);
            }
        }
        float usescale = (scale * scaleDefault);
        this.transform.localScale = new UnityEngine.Vector3(usescale, usescale, 1);
    }
    private void drawFrame(int frame){
        UnityEngine.Vector2 location;
        location = default(UnityEngine.Vector2);
        // Picks one cell of a 2 × 2 texture sheet: frame 0 gives offset (0, -0.5), 1 gives (0.5,
        // -0.5), 2 gives (0, -1) and 3 gives (0.5, -1).
        location.x = (UnityEngine.Mathf.Floor((frame % 2f)) * texScale.x);
        location.y = (((UnityEngine.Mathf.Floor((frame / 2f)) * -texScale.y) - texScale.y));
        this.renderer.material.SetTextureOffset("_MainTex", location);
    }
    public virtual void Main(){
    }
}

#pragma warning restore 1591
