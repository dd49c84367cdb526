/*
 * Same flow as the guest button but passes true to StartGame: level data is reloaded if P_Levels
 * exists, then scene 2 shows the Levels menu and any other scene starts MenuLoading.
 */
using UnityEngine;
using IdNet;

public class IdNetPlayButton : MenuButton 
{   
    #region implemented abstract members of MenuButton
    public override void OnClick ()
    {        
        IdNetManager.I.StartGame(true);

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
