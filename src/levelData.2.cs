using UnityEngine;

public partial class levelData : MonoBehaviour
{
    public int[] itemID;

    public int[] itemEv;

    public int[] itemQu;

    public int levelX = 0;
    public int levelY = 0;

    void setArraySize()
    {
        itemID = new int[levelX * levelY];
        itemEv = new int[levelX * levelY];
        itemQu = new int[levelX * levelY];
    }
}
