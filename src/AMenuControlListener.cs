using UnityEngine;

public abstract class AMenuControlListener : MonoBehaviour
{
    // Called when the listener's screen opens.
    public abstract void FireListener();

    public abstract void ResultListener(object result);
}
