using UnityEngine;

public class MenuLoading : MonoBehaviour
{
    public static MenuLoading Instance;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Loads the levels scene, index 2; the menu is loading until the next frame shows "Levels".
    /// </summary>
    public void Load()
    {
        Menu.Instance.Loading = true;
        Menu.Instance.Activate("Loading");
        Application.LoadLevel(2);
    }

    void Update()
    {
        if (Menu.Instance.Loading)
        {
            Menu.Instance.Loading = false;
            Menu.Instance.Activate("Levels");
        }
    }
}
