/*
 * Menu button whose click asks IdNetManager to open its leaderboard dialog.
 */
using UnityEngine;

public class LeaderBoardButton : MenuButton 
{
    #region implemented abstract members of MenuButton
    public override void OnClick ()
    {
        IdNetManager.I.OpenLeaderBoardDialog();
    }

    public override void OnMouseOver ()
    {
    }
    #endregion
}
