/*
 * Menu button whose click logs the current user off through IdNetManager.
 */
using UnityEngine;

public class IdNetLogOffButton : MenuButton 
{
    #region implemented abstract members of MenuButton
    public override void OnClick ()
    {
        IdNetManager.I.LogOff();
    }

    public override void OnMouseOver ()
    {
    }

    #endregion
}
