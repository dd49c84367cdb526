using UnityEngine;

public class IdNetScorePageButton : MenuButton
{
    // "Next" or "Prev".
    public string Direction;

    #region implemented abstract members of MenuButton
    public override void OnClick ()
    {
        // The listener is on the leaderboard screen above this button.
        IdNetLeaderBoardListener listener = gameObject.GetComponentInParent<IdNetLeaderBoardListener>();
        listener.Pagination(Direction, listener.resultLimit);
    }

    public override void OnMouseOver ()
    {
    }

    #endregion
}
