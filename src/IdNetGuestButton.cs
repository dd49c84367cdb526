/*
 * Starts an IdNet game with false, reloads level data when a P_Levels instance exists, then opens
 * the Levels menu in scene 2 or otherwise starts MenuLoading.
 */
using UnityEngine;

public class IdNetGuestButton : MenuButton 
{
    #region implemented abstract members of MenuButton
    public override void OnClick ()
    {
        IdNetManager.I.StartGame(false);

        if (BMBSingleton<P_Levels>.I != null)
        {
            BMBSingleton<P_Levels>.I.LoadLevelsData();
        }
        
        //Hack, Levels load in the beginning, level 2
        if (Application.loadedLevel == 2)
        {
            Menu.Activate("Levels");                            
        }
        else
        {
            MenuLoading.Instance.Load();
        }
    }

    public override void OnMouseOver ()
    {
    }

    #endregion
}
