/// <summary>
/// Places a flower toward one of eight tile directions and turns it to face that way. It then
/// spawns a wind tube there with the same pose. Update scrolls the petal texture on the flower's
/// second material.
/// </summary>
[System.Serializable]
public class windFlowerControl : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject windTubeObj ;
    
    UnityEngine.Transform flowerMesh ;
    
    float petalOffsetX ;
    
    public windFlowerControl()
    {
    }

    public virtual void Awake()
    {
        this.flowerMesh = this.transform.Find("windFlower/MESH_windFlower");
    }

    public virtual void setType( int evCurrent ,  float tileSize )
    {
        // At tileSize 10 the push is 4.1; diagonal cases move that far on both axes, so they end
        // farther out.
        var dist = (tileSize * 0.41f);
        UnityEngine.Vector3 posOffset = UnityEngine.Vector3.zero;
        posOffset.y=0;
        // Directions go clockwise from 0 = +z: 1 is +x+z, 2 is +x, 4 is -z and 6 is -x; values
        // outside 0–7 leave the position unchanged.
        if ((evCurrent == 0))
        {
            posOffset.z = (posOffset.z + dist);
        }

        if ((evCurrent == 1))
        {
            posOffset.x = (posOffset.x + dist);
            posOffset.z = (posOffset.z + dist);
        }

        if ((evCurrent == 2))
        {
            posOffset.x = (posOffset.x + dist);
        }

        if ((evCurrent == 3))
        {
            posOffset.x = (posOffset.x + dist);
            posOffset.z = (posOffset.z - dist);
        }

        if ((evCurrent == 4))
        {
            posOffset.z = (posOffset.z - dist);
        }

        if ((evCurrent == 5))
        {
            posOffset.x = (posOffset.x - dist);
            posOffset.z = (posOffset.z - dist);
        }

        if ((evCurrent == 6))
        {
            posOffset.x = (posOffset.x - dist);
        }

        if ((evCurrent == 7))
        {
            posOffset.x = (posOffset.x - dist);
            posOffset.z = (posOffset.z + dist);
        }

        this.transform.position = (this.transform.position + posOffset);
        // 45° per step from 180, so direction 2 gives 270.
        var rot = (180 + (evCurrent * 45));
        UnityEngine.Vector3 angles = this.transform.localEulerAngles;
        angles.y = rot;
        this.transform.localEulerAngles = angles;
        // The tube copies the shifted position and rotation; no reference to it is kept.
        UnityEngine.Object.Instantiate(this.windTubeObj, this.transform.position, this.transform.rotation);
    }

    public virtual void Update()
    {
        this.petalOffsetX = (this.petalOffsetX - (UnityEngine.Time.deltaTime * 3.85f));
        if ((this.petalOffsetX < 0))
        {
            // Adding 1 keeps the offset in [0, 1), so the petals scroll about 3.85 cycles per
            // second.
            this.petalOffsetX++;
        }

        UnityEngine.Vector2 texOffset = new UnityEngine.Vector2(this.petalOffsetX, 0);
        this.flowerMesh.renderer.materials[1].SetTextureOffset("_MainTex", texOffset);
    }
}
