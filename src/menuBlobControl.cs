/*
 * Drives one selectable menu button in a Unity scene. setType configures the button's size,
 * collision shape, texture and colour from a pair of codes, and Update then eases its scale and
 * position toward target values every frame. activate(true) grows and lifts the button, spawns a
 * shockwave, plays a sound and reports the press to the menuControl on the GameController object;
 * activate(false) returns it to rest. kill shrinks the button toward scaleDead, and Update asks
 * mainControl to destroy it once it is small enough. Awake must run before setType, which must run
 * before activate or kill, because those calls rely on the colours, targets, type and meshHolder
 * set earlier.
 */
using UnityEngine;

[System.Serializable]
public partial class menuBlobControl : MonoBehaviour
{
    public GameObject shockwaveObj;

    /// <summary>
    /// scaleDead is zero for every kind except arrows, which keep a positive z so they flatten
    /// rather than vanish.
    /// </summary>
    Vector3 scaleTarget, scaleDead;
    public int stateCurrent; //0 = normal, 1 = activate, 9 = inactive, 10 = dead
    /// <summary>
    /// scaleDefault is the uniform resting scale and scaleMax the scale while activated; both stay
    /// zero if setType matches no branch, so the button never appears.
    /// </summary>
    float scaleDefault, scaleMax;
    bool fading;

    GameObject mControl;

    public string collisionType;
    public float collisionSize;

    Vector3 posInitial, posTarget;

    Color colourInactive, colourActivate, colourNormal;

    /// <summary>
    /// When false, colour changes go to meshHolder's renderer instead of this object's; confirm and
    /// arrow kinds clear it.
    /// </summary>
    bool hasRenderer = true;
    Transform meshHolder;

    string type;
    int subType;
    /// <summary>
    /// Arrow countdown: set to 8 and reduced by 10 per second, so superSelectMove fires about 0.8
    /// seconds after selection.
    /// </summary>
    float selectCD;

    public int ID;

    public int cost;
    public Texture[] tex;

    public virtual void Awake()
    {
        colourActivate = new Color(0.09f, 1f, 0f, 1);
        colourNormal = new Color(1f, 1f, 1f, 1);
        colourInactive = new Color(0f, 0.16f, 1f, 1);
        mControl = GameObject.FindWithTag("GameController");

        // Default orientation; confirm and arrow kinds overwrite it in setType.
        transform.localEulerAngles = new Vector3(270f, 0f, 180f);
    }

    /// <summary>
    /// com picks the kind (1 blob, 4–9, 12–14 and 30 confirm, 10–11 arrow, 20 race); extra picks a
    /// blob variant or, for com 20, the race index. Later branches override earlier defaults, so
    /// the order of assignments matters.
    /// </summary>
    public virtual void setType(int com, int extra)
    {
        scaleDead = Vector3.zero;

        if (com == 1)
        {
            scaleDefault = 5.5f;
            scaleMax = 7.9f;
            collisionType = "box";
            collisionSize = 0.8f;
            type = "blob";

            // Variants 1 and 4 start locked in the inactive colour, 2 starts larger in the
            // activate colour, and 3 and 5 are larger with subType 1 or 2, which is sent to
            // menuControl on press.
            if (extra == 1)
            {
                colourChange("inactive");
                stateCurrent = 9;
            }

            if (extra == 2)
            {
                colourChange("activate");
                scaleDefault = 9f;
                stateCurrent = 9;
            }

            if (extra == 3)
            {
                collisionSize = 1.2f;
                scaleDefault = 7f;
                scaleMax = 9.5f;
                subType = 1;
            }

            if (extra == 4)
            {
                scaleDefault = 7f;
                scaleMax = 9.5f;
                stateCurrent = 9;
                colourChange("inactive");
            }

            if (extra == 5)
            {
                collisionSize = 1.2f;
                scaleDefault = 7f;
                scaleMax = 9.5f;
                subType = 2;
            }
        }

        // && binds tighter than ||, so this tests three separate ranges: 4–9, 12–14 and exactly
        // 30.
        if (com >= 4 && com <= 9 || com >= 12 && com <= 14 || com == 30)
        {
            scaleDefault = 3.1f;
            collisionType = "circle";
            collisionSize = 1.3f;
            type = "confirm";
            float animSpeed = 1.45f;
            hasRenderer = false;
            meshHolder = transform.Find("exitBubble/MESH_exitBubble");
            // Every confirm code except 5 writes a texture to this child, so it must exist; com 30
            // needs tex to hold at least seven entries.
            Transform spinner = transform.Find("confirmImg");

            if (com == 4)
            {
                subType = 4;
                spinner.renderer.material.mainTexture = tex[3];
            }

            if (com == 5)
            {
                subType = 0;
            }

            if (com == 6)
            {
                spinner.renderer.material.mainTexture = tex[0];
                subType = 1;
            }

            if (com == 7)
            {
                scaleDefault = 2.75f;
                spinner.renderer.material.mainTexture = tex[1];
                spinner.transform.localScale = new Vector3(2, 2, 2);
                subType = 2;
            }

            if (com == 8 || com == 9)
            {
                if (com == 8)
                {
                    scaleDefault = 2.35f;
                    collisionSize = 1.0f;
                }

                else
                {
                    animSpeed = 1.75f;
                }

                spinner.renderer.material.mainTexture = tex[2];
                subType = 3;
            }

            if (com >= 12 && com <= 14)
            {
                if (com == 12) spinner.renderer.material.mainTexture = tex[2];
                if (com == 13) spinner.renderer.material.mainTexture = tex[4];
                if (com == 14) spinner.renderer.material.mainTexture = tex[5];
                subType = 5;
            }

            if (com == 30)
            {
                type = "time";
                scaleDefault = 2.35f;
                collisionSize = 1.0f;
                Vector3 spinnerScale = spinner.transform.localScale;
                spinnerScale.x *= 0.75f;
                spinnerScale.y *= 0.75f;
                spinner.transform.localScale = spinnerScale;
                spinner.renderer.material.mainTexture = tex[6];
            }

            transform.Find("exitBubble").animation["idle"].speed = animSpeed;
            transform.localEulerAngles = new Vector3(0f, 0f, 0f);
            // Computed after the per-code scaleDefault, e.g. com 8 gives 2.35 × 1.3 = 3.055.
            scaleMax = scaleDefault * 1.3f;
        }

        if (com == 10 || com == 11)
        {
            hasRenderer = false;
            meshHolder = transform.Find("MESH_arrow");
            animation["idle"].speed = 0.7f;
            animation["selected"].speed = 1.25f;
            scaleDefault = 1.75f;
            scaleMax = 2.2f;
            collisionType = "circle";
            collisionSize = 1.2f;

            if (com == 10)
            {
                transform.localEulerAngles = new Vector3(0f, 270f, 0f);
                subType = 0;
            }

            if (com == 11)
            {
                transform.localEulerAngles = new Vector3(0f, 90f, 0f);
                subType = 1;
            }

            // When killed, an arrow collapses in x and y but moves toward 1.75 × 1.25 = 2.1875
            // along z.
            scaleDead = new Vector3(0f, 0f, scaleDefault * 1.25f);
            type = "arrow";
        }

        if (com == 20)
        {
            collisionType = "box";
            collisionSize = 1.2f;
            scaleDefault = 7f;
            scaleMax = 9.5f;
            type = "race";
            // A positive result for race extra shows tex[extra − 1] for extras 1–3; zero or less
            // locks the button and shows tex[3].
            int tResult = GameObject.FindWithTag("Main").GetComponent<mainControl>().races[extra];
            Transform tIcon = transform.Find("icon");

            if (tResult > 0)
            {
                if (extra == 1) tIcon.renderer.material.mainTexture = tex[0];
                if (extra == 2) tIcon.renderer.material.mainTexture = tex[1];
                if (extra == 3) tIcon.renderer.material.mainTexture = tex[2];
            }
            else
            {
                stateCurrent = 9;
                colourChange("inactive");
                tIcon.renderer.material.mainTexture = tex[3];
            }

        }


        // Starts at zero scale so Update grows it in toward scaleTarget.
        transform.localScale = Vector3.zero;
        scaleTarget = new Vector3(scaleDefault, scaleDefault, scaleDefault);

        // Captured here, after any placement by the caller; activate(false) returns to this point.
        posInitial = transform.position;
        posTarget = posInitial;
    }

    public virtual void Update()
    {

        // Each frame closes deltaTime × 7 of the remaining gap, e.g. about 11.7% per frame at 60
        // fps, giving a smooth ease-out.
        transform.localScale += (scaleTarget - transform.localScale) * (Time.deltaTime * 7);
        transform.position += (posTarget - transform.position) * (Time.deltaTime * 7);

        if (type == "confirm" && subType == 2)
        {
            // Only com 7 (confirm subType 2) spins its image, at 145 degrees per second around
            // local y.
            Transform spinner = transform.Find("confirmImg");
            Vector3 spinnerAngles = spinner.transform.localEulerAngles;
            spinnerAngles.y -= Time.deltaTime * 145f;
            spinner.transform.localEulerAngles = spinnerAngles;
        }

        if (stateCurrent == 10)
        {
            // Only x is tested, so arrows, whose dead scale keeps z large, are still removed.
            if (transform.localScale.x <= 0.075f)
            {
                GameObject.FindWithTag("Main").GetComponent<mainControl>().destroyObj(gameObject);

            }
        }

        if (selectCD > 0)
        {
            selectCD -= Time.deltaTime * 10;

            if (selectCD <= 0)
            {
                superSelectMove();
                // Clamped to zero so the countdown and superSelectMove run only once per
                // selection.
                selectCD = 0;
            }
        }
    }

    /// <summary>
    /// Removal is deferred: Update destroys the object once the shrink reaches the threshold.
    /// </summary>
    public virtual void kill()
    {
        stateCurrent = 10;
        scaleTarget = scaleDead;
    }

    /// <summary>
    /// Requires a child named "crown"; it is only ever shown, never hidden, here.
    /// </summary>
    public virtual void showCrown(Texture crownTex)
    {
        Transform crown = transform.Find("crown");
        crown.renderer.enabled = true;
        crown.renderer.material.mainTexture = crownTex;
    }

    /// <summary>
    /// Passing true enlarges the button, raises it 2 units and sets state 1; repeated true calls
    /// each add another 2 to the target height.
    /// </summary>
    public virtual void activate(bool com)
    {
        if (com == true)
        {
            colourChange("activate");

            scaleTarget = new Vector3(scaleMax, scaleMax, scaleMax);
            posTarget.y += 2;
            stateCurrent = 1;

            if (type == "arrow")
            {
                animation.CrossFade("selected", 0.1f);

                // In menu type 1, the left arrow (subType 0) sends axo event 1 and the right arrow
                // sends 2.
                if (GameObject.FindWithTag("GameController").GetComponent<menuControl>().mType == 1)
                {
                    if (subType == 0)
                        GameObject.FindWithTag("GameController").GetComponent<menuControl>().axoEvent(1);
                    else
                        GameObject.FindWithTag("GameController").GetComponent<menuControl>().axoEvent(2);
                }
                selectCD = 8;
            }

            if (type == "blob" || type == "confirm" || type == "race")
            {
                // Shockwave size depends on kind: 4 for blobs, 11 for races and 23 for confirms;
                // arrows get none.
                GameObject shockwave = (GameObject)Instantiate(shockwaveObj, transform.position, transform.rotation);
                if (type == "blob") shockwave.GetComponent<particleControl>().setSize(4.0f, false);
                if (type == "race") shockwave.GetComponent<particleControl>().setSize(11.0f, false);
                if (type == "confirm")
                {
                    shockwave.GetComponent<particleControl>().setSize(23.0f, false);
                    GameObject.FindWithTag("GameController").GetComponent<menuControl>().axoEvent(0);
                }
            }

            // menuControl decides what the press does from type, subType and ID.
            mControl.GetComponent<menuControl>().activateButton(type, subType, ID);

            if (type != "confirm")
                audio.Play();
            else
            {
                // Confirm subtypes 1 and 2 use this object's AudioSource; the others use the one
                // on meshHolder.
                if (subType == 1 || subType == 2)
                    audio.Play();
                else
                    meshHolder.audio.Play();
            }
        }

        else
        {
            // Restores the white colour, resting scale, original position and state 0; an arrow's
            // animation is not cross-faded back.
            colourChange("normal");

            scaleTarget = new Vector3(scaleDefault, scaleDefault, scaleDefault);
            posTarget = posInitial;
            stateCurrent = 0;
        }
    }

    //change the boii's colour
    private void colourChange(string colourType)
    {

        // An unrecognised name leaves the default Color, which is transparent black, and that
        // colour is still written to the shader's _EmisColor property.
        Color tempColor;
        tempColor = new Color();

        if (colourType == "normal") tempColor = colourNormal;
        if (colourType == "activate") tempColor = colourActivate;
        if (colourType == "inactive") tempColor = colourInactive;
        if (hasRenderer)
        {
            renderer.material.SetColor("_EmisColor", tempColor);
        }
        else
        {
            meshHolder.renderer.material.SetColor("_EmisColor", tempColor);
        }
    }

}
