using UnityEngine;

public class MenuScreen : MonoBehaviour
{
    // A hidden screen's object stays active; only this flag hides it.
    public bool Active;
}
