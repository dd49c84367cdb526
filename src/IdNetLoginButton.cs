/*
 * Opens the IdNet login dialog with this button's parent object and the Levels menu name.
 */
using UnityEngine;

public class IdNetLoginButton : MenuButton
{
    #region implemented abstract members of MenuButton

    public override void OnClick()
    {
        IdNetManager.I.OpenLoginDialog(gameObject.transform.parent.gameObject, "Levels");
    }

    public override void OnMouseOver()
    {
    }

    #endregion
}
