using UnityEngine;
using IdNet;

/// <summary>
/// The game's side of IdNet: sign-in, the player's prefs keys and the leaderboards.
/// </summary>
public class IdNetManager : BMBSingleton<IdNetManager>
{
    public bool Disable;

    private IdNetClient client = new IdNetClient();
    private bool guestGame;

    public class IdNetConstants
    {
        public const string FIELD_GLOBAL_SCORE = "GlobalScore";
    }

    public bool IsLogedIn()
    {
        return client.CurrentUser != null;
    }

    public User GetCurrentUser()
    {
        return client.CurrentUser;
    }

    /// <summary>
    /// Remembers whether this game is played signed in (true) or as a guest.
    /// </summary>
    public void StartGame(bool signedIn)
    {
        guestGame = !signedIn;
    }

    /// <summary>
    /// The prefs key of a field for this game's player, so each player keeps their own progress.
    /// </summary>
    public string GetAppKey(string field)
    {
        string player = IsLogedIn() && !guestGame ? "User." + client.CurrentUser.Nickname : "Guest";
        return player + "." + field;
    }

    public void LoadLeaderBoardList(AMenuControlListener listener)
    {
        listener.ResultListener(client.LoadHighscores());
    }

    /// <summary>
    /// The screen hides while the dialog is open. Signed in, the player's levels load and the menu
    /// opens; cancelled, the screen shows again.
    /// </summary>
    public void OpenLoginDialog(GameObject screen, string menu)
    {
        MenuScreen menuScreen = screen.GetComponent<MenuScreen>();
        menuScreen.Active = false;
        if (client.ShowLoginDialog() == null)
        {
            menuScreen.Active = true;
            return;
        }

        StartGame(true);
        if (BMBSingleton<P_Levels>.I != null)
        {
            BMBSingleton<P_Levels>.I.LoadLevelsData();
        }
        Menu.Instance.Activate(menu);
    }

    public void LogOff()
    {
        client.Logout();
    }

    public void OpenLeaderBoardDialog()
    {
        client.ShowLeaderboardDialog();
    }
}
