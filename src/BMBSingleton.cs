using UnityEngine;

public class BMBSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
    /// <summary>
    /// The scene's instance, or null where there is none.
    /// </summary>
    public static T I
    {
        get
        {
            T[] found = FindObjectsOfType<T>();
            return found.Length > 0 ? found[0] : null;
        }
    }
}
