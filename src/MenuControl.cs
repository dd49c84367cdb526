/*
 * Base of menu controls: Menu calls Init when their screen shows and Draw on each GUI pass.
 */
using UnityEngine;

public abstract class MenuControl : MonoBehaviour
{
    public string Text;
    public Rect Position;
    public GUIStyle Style = new GUIStyle();

    public Menu Menu
    {
        get { return Menu.Instance; }
    }

    public virtual void Init()
    {
    }

    public abstract void Draw();
}
