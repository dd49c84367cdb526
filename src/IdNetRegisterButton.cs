/*
 * Opens the same IdNet login dialog as the login button, with this button's parent and the Levels
 * menu name.
 */
using UnityEngine;
using IdNet;

public class IdNetRegisterButton : MenuButton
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
