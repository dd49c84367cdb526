/*
 * Clicking switches the menu to the ProfileLogOff screen.
 */
using UnityEngine;

public class IdNetResetLevelsButton : MenuButton
{
    public override void OnClick()
    {
        Menu.Activate("ProfileLogOff");
    }

    public override void OnMouseOver()
    {
    }
}
