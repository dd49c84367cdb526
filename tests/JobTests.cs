/*
 * Drives the game's menus, leaderboard and level loading end to end through a freshly built scene,
 * checking the active menu screen, the on-screen GUI text, captured console output and the pieces
 * placed under LevelData. Before each test the base constructor writes a prefs file and a 25-row
 * highscore file to the temp folder, points environment variables at them, sends console output
 * and errors to one writer, empties Level's static pool, then builds the scene and runs one frame.
 * Tests run serially because they share these files, variables, the console and static singletons.
 * The helpers turn button captions into frames and feed a nickname through console input.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from the start's fresh scene, with prefs and highscores of its own.
/// </summary>
public abstract class SceneTests
{
    /// <summary>
    /// Collects both standard output and errors, so tests can assert on printed sound cues, opened
    /// addresses and the leaderboard table.
    /// </summary>
    protected readonly StringWriter output = new StringWriter();

    protected SceneTests()
    {
        // Both files have fixed names, so each constructor overwrites the last test's data, which
        // is why the assembly attribute turns off parallel runs.
        string prefs = Path.Combine(Path.GetTempPath(), "prefs.txt"), scores = Path.Combine(Path.GetTempPath(), "scores.txt");
        // Guest has 2 unlocked levels, the signed-in user 3 and a global score of 777, the numbers
        // the tests later check.
        File.WriteAllText(prefs, "Guest.UnlockedLevels=2\nUser.alice.UnlockedLevels=3\nUser.alice.GlobalScore=777\n");
        // Rows p1 to p25 score ten times their index, so p25 has 250 and p24 has 240.
        File.WriteAllLines(scores, Enumerable.Range(1, 25).Select(i => "p" + i + ";" + i * 10 + ";2026-01-02"));
        Environment.SetEnvironmentVariable("PLAYERPREFS", prefs);
        Environment.SetEnvironmentVariable("IDNET_HIGHSCORES", scores);
        Console.SetOut(output);
        Console.SetError(output);
        // Level's pool outlives a scene, as the stand-in's scene does not.
        ((IList)typeof(Level).GetField("_pooled", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
        // The scene is built only after the pool is emptied, so no piece from an earlier test can
        // be reused.
        Program.BuildScene();
        // One frame lets the scene's start-up run before the test acts.
        PlayerLoop.Frame();
    }

    protected static void Click(string caption)
    {
        // The frame given a caption presses that button; the second frame redraws, so
        // GUI.ScreenText shows the screen the press led to.
        PlayerLoop.Frame(caption);
        PlayerLoop.Frame();
    }

    protected static void SignIn(string nickname)
    {
        Program.Send("IdNetPlay", "ActivateMenu");
        // The nickname is read from console input and ends at the newline.
        Console.SetIn(new StringReader(nickname + "\n"));
        Click("Sign in");
    }

    protected static string Shown
    {
        get { return Menu.Instance.ActiveMenuScreen.name; }
    }

    protected static T Find<T>(string name) where T : Component
    {
        // First throws if no component of that type has the name, which fails the test.
        return UnityEngine.Object.FindObjectsOfType<T>().First(c => c.name == name);
    }

    protected static string Pieces()
    {
        // Yields text like "Road(0, 0, 0) Spot(2, 0, 0)"; inactive children are left out, so a
        // piece that was deactivated on load does not appear.
        return string.Join(" ", GameObject.Find("/LevelData").GetComponentsInChildren<ImlMapEditorPiece>().Select(p => p.name + p.transform.localPosition));
    }
}

/// <summary>
/// One test for each job the game offers, through the start's scene and the clicks a player makes.
/// </summary>
public class JobTests : SceneTests
{
    [Fact]
    public void GuestPlayLoadsTheGuestsProgressThroughLoadingOnlyOnce()
    {
        Program.Send("IdNetPlay", "ActivateMenu");
        PlayerLoop.Frame("Play as guest");
        // The Loading screen shows in the same frame as the press, and Levels follows one frame
        // later.
        Assert.True(Menu.Instance.Loading);
        Assert.Equal("Loading", Shown);
        PlayerLoop.Frame();
        Assert.Equal("Levels", Shown);
        Assert.Equal(2, P_Levels.I.GetUnlockedLevelCount());

        Program.Send("IdNetPlay", "ActivateMenu");
        // A second press goes straight to Levels, as the guest's progress is already loaded.
        PlayerLoop.Frame("Play as guest");
        Assert.False(Menu.Instance.Loading);
        Assert.Equal("Levels", Shown);
    }

    [Fact]
    public void SignedInPlayLoadsTheUsersOwnProgress()
    {
        SignIn("alice");
        Program.Send("IdNetPlay", "ActivateMenu");
        // Signing in leaves guest play alone: it still shows the guest's 2 levels, while Play
        // shows the user's 3.
        Click("Play as guest");
        Assert.Equal(2, P_Levels.I.GetUnlockedLevelCount());
        Program.Send("IdNetPlay", "ActivateMenu");
        Click("Play");
        Assert.Equal("Levels", Shown);
        Assert.Equal(3, P_Levels.I.GetUnlockedLevelCount());
    }

    [Fact]
    public void SignInOpensLevelsAndAnEmptyNicknameCancels()
    {
        Program.Send("IdNetPlay", "ActivateMenu");
        // A bare newline is an empty nickname, which keeps the play screen open and signs no one
        // in.
        Console.SetIn(new StringReader("\n"));
        Click("Sign in");
        Assert.Equal("IdNetPlay", Shown);
        Assert.True(Find<MenuScreen>("IdNetPlay").Active);
        Assert.False(IdNetManager.I.IsLogedIn());

        Console.SetIn(new StringReader("alice\n"));
        // Register reads the nickname from console input just as Sign in does.
        Click("Register");
        Assert.Equal("Levels", Shown);
        Assert.False(Find<MenuScreen>("IdNetPlay").Active);
        Assert.Equal("alice", IdNetManager.I.GetCurrentUser().Nickname);
        Assert.Equal(3, P_Levels.I.GetUnlockedLevelCount());
    }

    [Fact]
    public void LogOffShowsTheGuestsPlayMenu()
    {
        SignIn("alice");
        Program.Send("IdNetPlay", "ActivateMenu");
        Click("Log off");
        Program.Send("IdNetPlay", "ActivateMenu");
        PlayerLoop.Frame();
        Assert.Equal("Guest", Find<MenuText>("Nickname").Text);
        Assert.Contains("[Sign in]", GUI.ScreenText);
        Assert.DoesNotContain("[Log off]", GUI.ScreenText);
    }

    [Fact]
    public void PlayMenuShowsTheUserPausesAndReturns()
    {
        SignIn("alice");
        // Setting inGame first shows that opening the play menu pauses the game.
        GameManager.I.inGame = true;
        Program.Send("IdNetPlay", "ActivateMenu");
        PlayerLoop.Frame();
        Assert.Equal(new[] { "alice", "[Play]", "[Log off]", "[Play as guest]" }, GUI.ScreenText);
        Assert.False(GameManager.I.inGame);
        // ReturnMenu takes effect without a frame, reopening Levels and resuming the game.
        Program.Send("IdNetPlay", "ReturnMenu");
        Assert.Equal("Levels", Shown);
        Assert.True(GameManager.I.inGame);
    }

    [Fact]
    public void LeaderboardButtonChoosesTheScreenForThePlayer()
    {
        Click("Leaderboard");
        Assert.Equal("IdNetLeaderBoardGuest", Shown);
        // Back to Main, so the same button can be pressed again once signed in.
        Menu.Instance.Activate("Main");
        SignIn("alice");
        Program.Send("IdNetPlay", "ReturnMenu");
        Click("Leaderboard");
        Assert.Equal("IdNetLeaderBoard", Shown);

        // The rebuilt scene takes a flag under which the leaderboard button is not drawn.
        Program.BuildScene(true);
        PlayerLoop.Frame();
        Assert.DoesNotContain("[Leaderboard]", GUI.ScreenText);
    }

    [Fact]
    public void LeaderboardRowsShowTheServiceAndTheGlobalScore()
    {
        SignIn("alice");
        Program.Send("IdNetPlay", "ReturnMenu");
        Click("Leaderboard");
        // Rows are sorted highest first, so the second row holds p24 with 240.
        var row = Find<IdNetLeaderBoardListener>("IdNetLeaderBoard").IdNetLeaderBoardGuiElements[1];
        Assert.Equal(new[] { "2.", "p24", "240", new DateTime(2026, 1, 2).ToShortDateString() }, new[] { row.Position.Text, row.Name.Text, row.Score.Text, row.Time.Text });
        // 777 is the user's global score from the prefs file.
        Assert.Contains("777", GUI.ScreenText);
    }

    [Fact]
    public void LeaderboardPagesShowOnlyWhereTheyLead()
    {
        // Pages hold ten rows: Next moves to rows 11 to 20, then to 21 to 25, with the leftover
        // rows showing a dash.
        Menu.Instance.Activate("IdNetLeaderBoard");
        PlayerLoop.Frame();
        var rows = Find<IdNetLeaderBoardListener>("IdNetLeaderBoard").IdNetLeaderBoardGuiElements;
        Assert.Contains("[Next]", GUI.ScreenText);
        Assert.DoesNotContain("[Prev]", GUI.ScreenText);
        Click("Next");
        Assert.Equal("11.", rows[0].Position.Text);
        Assert.Contains("[Prev]", GUI.ScreenText);
        Click("Next");
        Assert.Equal("25.", rows[4].Position.Text);
        Assert.Equal("-", rows[5].Position.Text);
        Assert.DoesNotContain("[Next]", GUI.ScreenText);
        // 20 scores end where the window 10 to 20 ends: no Next to an empty page.
        string scores = Environment.GetEnvironmentVariable("IDNET_HIGHSCORES");
        // Cutting the file to 20 rows while on the last page shows that Prev reloads the scores.
        File.WriteAllLines(scores, File.ReadAllLines(scores).Take(20));
        Click("Prev");
        Assert.Equal("11.", rows[0].Position.Text);
        Assert.DoesNotContain("[Next]", GUI.ScreenText);
    }

    [Fact]
    public void LeaderboardDialogPrintsTheTable()
    {
        // The dialog prints the table to the console, where the top row reads "p25 250".
        Click("IdNet leaderboard");
        Assert.Contains("p25 250", output.ToString());
    }

    [Fact]
    public void ResetLevelsOpensProfileLogOff()
    {
        Program.Send("IdNetPlay", "ActivateMenu");
        Click("Play as guest");
        Click("Reset levels");
        Assert.Equal("ProfileLogOff", Shown);
    }

    [Fact]
    public void LogosOpenTheirAddresses()
    {
        // Each logo press prints an "Open URL:" line, in the order pressed.
        Click("Y8");
        Click("IdNet");
        Assert.Contains("Open URL: https://publisher.example.com\nOpen URL: https://idnet.example.com", output.ToString());
    }

    [Fact]
    public void MoreGamesPictureChangesEachPeriod()
    {
        Assert.Contains("More games more1", GUI.ScreenText);
        while (Time.time < 5.05f) PlayerLoop.Frame();
        Assert.Contains("More games more2", GUI.ScreenText);
    }

    [Fact]
    public void LevelSelectShowsProgressAndStartsOnlyUnlockedLevels()
    {
        Program.Send("IdNetPlay", "ActivateMenu");
        Click("Play as guest");
        // With 2 levels unlocked, level 1 is marked done, level 2 next and level 3 locked.
        Assert.Equal(new[] { "[1] level", "[2] next", "[3] locked", "[Reset levels]" }, GUI.ScreenText);
        Click("3");
        // A locked level only plays the click sound, and nothing else is printed.
        Assert.Equal("Sound: click", output.ToString().Trim());
        Assert.False(GameManager.I.inGame);
        Click("2");
        Assert.Equal(2, P_Levels.I.CurrentLevelCnt);
        Assert.True(GameManager.I.inGame);
        // Level 2 holds a road and a parking spot, placed from the level's data.
        Assert.Equal("Road(0, 0, 0) Spot(2, 0, 0)", Pieces());
    }

    [Fact]
    public void StartGameLoadsReusesPoolsAndStopsPieces()
    {
        // StartGame loads whichever level CurrentLevelCnt names, with no menu involved.
        P_Levels.I.CurrentLevelCnt = 3;
        GameManager.I.StartGame();
        Assert.Equal("Road(5, 0, 0) Car(6, 0, 0) Spot(7, 0, 0)", Pieces());
        Assert.Equal(20, Find<TargetSpot>("Spot").TimeToPark);
        Rigidbody car = Find<Rigidbody>("Car");
        // Loading stops the car, so no motion carries over into the level.
        Assert.Equal(Vector3.zero, car.velocity);
        Assert.Equal(Vector3.zero, car.angularVelocity);

        ImlMapEditorPiece road = Find<ImlMapEditorPiece>("Road");
        P_Levels.I.CurrentLevelCnt = 2;
        GameManager.I.StartGame();
        Assert.Equal("Road(0, 0, 0) Spot(2, 0, 0)", Pieces());
        // The road comes back as the same object, and the car, not needed in level 2, is
        // deactivated rather than destroyed.
        Assert.Same(road, Find<ImlMapEditorPiece>("Road"));
        Assert.False(car.gameObject.activeSelf);

        P_Levels.I.CurrentLevelCnt = 1;
        GameManager.I.StartGame();
        // Level 1 takes the pooled car back as the same instance.
        Assert.Same(car, Find<Rigidbody>("Car"));
    }
}
