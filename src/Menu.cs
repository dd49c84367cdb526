using UnityEngine;

/// <summary>
/// The menu's root: shows one of its screens at a time and draws that screen's controls.
/// </summary>
public class Menu : MonoBehaviour
{
    public static Menu Instance;

    public MenuStyle MenuStyle;
    public bool Loading;
    public MenuScreen ActiveMenuScreen;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// The named screen shows and no other; its controls get Init and its listeners fire.
    /// </summary>
    public void Activate(string name)
    {
        foreach (MenuScreen screen in gameObject.GetComponentsInChildren<MenuScreen>())
        {
            screen.Active = screen.name == name;
            if (!screen.Active) continue;

            ActiveMenuScreen = screen;
            foreach (MenuControl control in screen.gameObject.GetComponentsInChildren<MenuControl>())
            {
                control.Init();
            }
            foreach (AMenuControlListener listener in screen.gameObject.GetComponentsInChildren<AMenuControlListener>())
            {
                listener.FireListener();
            }
        }
    }

    void OnGUI()
    {
        foreach (MenuScreen screen in gameObject.GetComponentsInChildren<MenuScreen>())
        {
            if (!screen.Active) continue;

            foreach (MenuControl control in screen.gameObject.GetComponentsInChildren<MenuControl>())
            {
                if (control.enabled) control.Draw();
            }
        }
    }
}
