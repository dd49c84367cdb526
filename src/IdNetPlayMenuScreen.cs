/*
 * A menu screen that, when ActivateMenu runs, shows the login and register buttons for a guest or
 * the play, log-off and nickname items for a logged-in IdNet user, then switches the menu to
 * itself. It remembers which screen was active and the GameManager inGame flag, and clears that
 * flag while open. ReturnMenu restores both, so it relies on an earlier ActivateMenu call.
 */
using UnityEngine;
using IdNet;

public class IdNetPlayMenuScreen : MenuScreen
{
    public MenuButton IdNetLogOffButton;

    public MenuButton IdNetPlayEnabledButton;
    public MenuButton IdNetPlayDisabledButton;

    public MenuButton IdNetLoginButton;
    public MenuButton IdNetRegisterButton;

    public MenuText IdNetNickNameMenuText;

    private bool wasInGame;
    [HideInInspector]
    private string backMenu = "Main";

    /// <summary>
    /// The disabled play button is switched off in both branches.
    /// </summary>
    public void ActivateMenu()
    {
        //user logged in
        if (!IdNetManager.I.Disable && IdNetManager.I.IsLogedIn())
        {
            //set buttons in menu
            IdNetPlayDisabledButton.enabled = false;
            this.IdNetLoginButton.enabled = false;
            this.IdNetRegisterButton.enabled = false;

            IdNetPlayEnabledButton.enabled = true;
            this.IdNetLogOffButton.enabled = true;
            this.IdNetNickNameMenuText.enabled = true;
        }
        else
        {
            //set buttons in menu
            IdNetPlayDisabledButton.enabled = false;
            this.IdNetLoginButton.enabled = true;
            this.IdNetRegisterButton.enabled = true;

            IdNetPlayEnabledButton.enabled = false;
            this.IdNetLogOffButton.enabled = false;
            this.IdNetNickNameMenuText.enabled = false;
        }

        // The nickname text falls back to "Guest" whenever no current user exists.
        if (IdNetManager.I.GetCurrentUser() != null)
        {
            IdNetNickNameMenuText.Text = IdNetManager.I.GetCurrentUser().Nickname;
        }
        else
        {
            IdNetNickNameMenuText.Text = "Guest";
        }

        // Must be read before Activate below, otherwise the way back would point at this screen
        // itself.
        backMenu = Menu.Instance.ActiveMenuScreen.name;
        Menu.Instance.Activate(this.name);

        if (BMBSingleton<GameManager>.I != null) {
            this.wasInGame = BMBSingleton<GameManager>.I.inGame;
            BMBSingleton<GameManager>.I.inGame = false;
        }
    }

    public void ReturnMenu() {
        Menu.Instance.Activate(backMenu);

        if (BMBSingleton<GameManager>.I != null) {
            BMBSingleton<GameManager>.I.inGame = this.wasInGame;
        }
    }
}
