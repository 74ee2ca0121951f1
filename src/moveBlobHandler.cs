/*
 * Keeps marker blobs at the move target. com 0 passes a new point to every blob tagged moveBlob
 * and spawns a new blob when any of them asks or none exist. com 1 destroys the blobs marked dead.
 */
using UnityEngine;
#pragma warning disable 109

[System.Serializable]
public class moveBlobHandler : MonoBehaviour
{
    public GameObject moveBlobObj;

    // custom public functions
    public virtual void moveBlobCycle(int com, Vector3 clickPoint, float speedScale)
    {
        GameObject[] moveBlobArray = GameObject.FindGameObjectsWithTag("moveBlob");
        bool makeNewMove = false;
        {
            int index = 0;
            for (; index < moveBlobArray.Length; index++)
            {
                GameObject obj = moveBlobArray[index];
                if (com == 0)
                {
                    // The OR gathers the requests, so several blobs asking at once still produce
                    // only one new blob.
                    makeNewMove |= ((moveBlobControl)obj.GetComponent(typeof(moveBlobControl))).updatePos(clickPoint, speedScale);
                }
                if (com == 1)
                {
                    if (((moveBlobControl)obj.GetComponent(typeof(moveBlobControl))).dead)
                    {
                        UnityEngine.Object.Destroy(obj);
                    }
                }
            }
        }
        if (com == 0)
        {
            // With no blobs yet, the first point always makes one.
            if (((moveBlobArray).Length == 0))
            {
                makeNewMove = true;
            }
        }
        if (makeNewMove)
        {
            this.createMoveBlob(clickPoint, speedScale);
        }
    }

    void createMoveBlob(Vector3 clickPoint, float speedScale)
    {
        // Spawned at the origin; the updatePos below always accepts the first placement and moves
        // the blob to the point.
        GameObject newObj = (GameObject)UnityEngine.Object.Instantiate(this.moveBlobObj, Vector3.zero, new Quaternion(0, 0, 0, 0));
        ((moveBlobControl)newObj.GetComponent(typeof(moveBlobControl))).updatePos(clickPoint, speedScale);
    }

    public virtual void Main()
    {
    }
} // class moveBlobHandler
