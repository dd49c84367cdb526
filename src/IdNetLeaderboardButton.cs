/*
 * Disables itself at Awake when IdNet is disabled; on click it hides its parent menu screen and
 * opens the guest leaderboard only for an enabled, logged-out IdNet, otherwise the regular one.
 */
using UnityEngine;

public class IdNetLeaderboardButton : MenuButton
{
    private void Awake() {
        if (IdNetManager.I.Disable) {
            enabled = false;
        }
    }


    #region implemented abstract members of MenuButton

    public override void OnClick ()
    {
        gameObject.GetComponentInParent<MenuScreen>().Active = false;

        if (!IdNetManager.I.Disable && !IdNetManager.I.IsLogedIn())
            Menu.Activate("IdNetLeaderBoardGuest");
        else
            Menu.Activate("IdNetLeaderBoard");            
    }

    public override void OnMouseOver ()
    {
    }

    #endregion
}
