/// <summary>
/// A component whose constructor and Update both do nothing.
/// </summary>
[System.Serializable]
public class trueEndControl : UnityEngine.MonoBehaviour
{
    public trueEndControl()
    {
    }

    public virtual void Update()
    {
    }
}
