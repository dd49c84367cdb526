// The start: does Unity's part. Builds the game's scene from the real classes of src/ and runs the
// engine stand-in's player loop on typed commands, one a line: click CAPTION, send OBJECT METHOD,
// wait SECONDS. IdNet's sign-in dialog reads its nickname from the next line.
using System;
using System.Globalization;
using System.Linq;
using MoreGamers.Android;
using MoreGamers.SampleClassLibrary;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// The loop ends when input runs out; every command, even a click that matched nothing, is
    /// followed by one more frame and one print.
    /// </summary>
    public static void Main()
    {
        BuildScene();
        // Awake already ran as components were added; this first frame runs Start, Update and
        // OnGUI, so Print has the Main screen's text.
        PlayerLoop.Frame();
        Print();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Splitting at the first space only keeps spaces in the rest, as in "click Play as
            // guest"; an empty line gives the word "" and the help text.
            string[] words = line.Trim().Split(' ', 2);
            string rest = words.Length > 1 ? words[1] : "";
            float seconds;
            if (words[0] == "click")
            {
                // The click is pending for this one frame: the button whose caption equals rest
                // exactly returns true while drawn and runs OnClick.
                PlayerLoop.Frame(rest);
            }
            else if (words[0] == "send")
            {
                // The first word names the object and the last the method, so "send Managers
                // StartGame" reaches GameManager.StartGame; any words between are ignored.
                Send(rest.Split(' ')[0], rest.Split(' ').Last());
            }
            else if (words[0] == "wait" && float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
            {
                // Frames run for t = Step, 2·Step and so on while t is below seconds, and the
                // frame after the command adds one more; "wait 0.1" runs none here.
                for (float t = PlayerLoop.Step; t < seconds; t += PlayerLoop.Step) PlayerLoop.Frame();
            }
            else
            {
                Console.WriteLine("Commands: click CAPTION, send OBJECT METHOD, wait SECONDS");
            }
            // A frame that draws what the command left on the screen.
            PlayerLoop.Frame();
            Print();
        }
    }

    /// <summary>
    /// What a button's inspector-wired event does: the public method without arguments on the
    /// named object's components.
    /// </summary>
    public static void Send(string objectName, string method)
    {
        // Only components on objects active in the hierarchy are searched, so the prefabs under
        // Assets are never reached; the name tested is the object's.
        foreach (MonoBehaviour behaviour in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.name == objectName))
        {
            // Only public methods without parameters match; the first component in scene order
            // that has one gets the call, and the search stops.
            var target = behaviour.GetType().GetMethod(method, Type.EmptyTypes);
            if (target != null)
            {
                target.Invoke(behaviour, null);
                return;
            }
        }
        // Printed both when no object has the name and when none of its components has the method.
        Console.WriteLine("No " + method + " on " + objectName);
    }

    static void Print()
    {
        Console.WriteLine("Screen: " + Menu.Instance.ActiveMenuScreen.name);
        foreach (string text in GUI.ScreenText)
        {
            Console.WriteLine("  " + text);
        }
        // Only pieces under the LevelData root are listed, with local positions printed as (x, y,
        // z).
        foreach (ImlMapEditorPiece piece in GameObject.Find("/LevelData").GetComponentsInChildren<ImlMapEditorPiece>())
        {
            Console.WriteLine("  piece " + piece.name + " " + piece.transform.localPosition);
        }
    }

    /// <summary>
    /// NewScene first clears every root, so a call replaces the whole scene; Awake runs as each
    /// component is added to an active object.
    /// </summary>
    public static void BuildScene(bool idNetDisable = false)
    {
        PlayerLoop.NewScene();
        GameObject managers = new GameObject("Managers");
        managers.AddComponent<IdNetManager>().Disable = idNetDisable;
        managers.AddComponent<P_Levels>();
        managers.AddComponent<GameManager>();
        LinkManager links = managers.AddComponent<LinkManager>();
        links.LogoUrl = "https://publisher.example.com";
        links.IdNetLogoUrl = "https://idnet.example.com";
        managers.AddComponent<AudioSource>();
        // PlayClick plays this clip through the AudioSource added just above on the same object.
        managers.AddComponent<SoundManager>().Click = new AudioClip { name = "click" };
        managers.AddComponent<MenuLoading>();

        // The level editor's prefabs stay out of the scene under an inactive object, as assets do.
        ImlLevelEditorData editor = managers.AddComponent<ImlLevelEditorData>();
        GameObject assets = new GameObject("Assets");
        // Deactivated before any child is added, so the prefabs' components get no Awake, Start or
        // Update and FindObjectsOfType skips them.
        assets.SetActive(false);
        GameObject car = Child<ImlMapEditorPiece>(assets, "Car").gameObject;
        Rigidbody body = car.AddComponent<Rigidbody>();
        body.velocity = new Vector3(5, 0, 0);
        body.angularVelocity = new Vector3(0, 1, 0);
        GameObject spot = Child<ImlMapEditorPiece>(assets, "Spot").gameObject;
        spot.AddComponent<TargetSpot>();
        editor.MapPrefabs.AddRange(new[] { Child<ImlMapEditorPiece>(assets, "Road").gameObject, car, spot });
        // GameManager.StartGame loads Levels[CurrentLevelCnt - 1], so level 1 is this entry at
        // index 0; piece names repeat the prefab names above.
        editor.Levels.Add(NewLevel("1", Piece("Road", 0), Piece("Car", 1)));
        editor.Levels.Add(NewLevel("2", Piece("Road", 0), Piece("Spot", 2, 30)));
        editor.Levels.Add(NewLevel("3", Piece("Road", 5), Piece("Car", 6), Piece("Spot", 7, 20)));
        new GameObject("LevelData");

        GameObject menu = new GameObject("Menu");
        menu.AddComponent<Menu>().MenuStyle = new MenuStyle
        {
            LevelButton = Blank("level"), LevelButtonNext = Blank("next"), LevelButtonTap = Blank("tap"),
            LevelButtonHover = Blank("hover"), LevelButtonDisabled = Blank("locked"), LevelButtonTextSize = 24
        };

        // Screens are found by object name, so the captions given to Child here are the names that
        // Activate takes.
        GameObject main = Child<MenuScreen>(menu, "Main").gameObject;
        Child<IdNetLeaderboardButton>(main, "Leaderboard");
        Child<LeaderBoardButton>(main, "IdNet leaderboard");
        Child<MenuLogoLinkButton>(main, "Y8").MenuLogoType = MenuLogoLinkButton.LogoType.Y8;
        Child<MenuLogoLinkButton>(main, "IdNet").MenuLogoType = MenuLogoLinkButton.LogoType.IDNET;
        Child<MoreGamesImageMenu>(main, "More games");
        main.AddComponent<ImageChanger>().textures = new[] { Blank("more1"), Blank("more2"), Blank("more3") };

        IdNetPlayMenuScreen play = Child<IdNetPlayMenuScreen>(menu, "IdNetPlay");
        play.IdNetNickNameMenuText = Child<MenuText>(play.gameObject, "Nickname");
        play.IdNetPlayEnabledButton = Child<IdNetPlayButton>(play.gameObject, "Play");
        play.IdNetPlayDisabledButton = Child<IdNetPlayButton>(play.gameObject, "Play offline");
        play.IdNetLoginButton = Child<IdNetLoginButton>(play.gameObject, "Sign in");
        play.IdNetRegisterButton = Child<IdNetRegisterButton>(play.gameObject, "Register");
        play.IdNetLogOffButton = Child<IdNetLogOffButton>(play.gameObject, "Log off");
        Child<IdNetGuestButton>(play.gameObject, "Play as guest");

        GameObject levels = Child<MenuScreen>(menu, "Levels").gameObject;
        Child<LevelGui>(levels, "1");
        Child<LevelGui>(levels, "2");
        Child<LevelGui>(levels, "3");
        Child<IdNetResetLevelsButton>(levels, "Reset levels");

        GameObject board = Child<MenuScreen>(menu, "IdNetLeaderBoard").gameObject;
        IdNetLeaderBoardListener listener = board.AddComponent<IdNetLeaderBoardListener>();
        listener.resultLimit = 10;
        // Ten rows to match resultLimit above; each row adds four "-" texts in the order Position,
        // Name, Score, Time.
        listener.IdNetLeaderBoardGuiElements = Enumerable.Range(0, 10).Select(i => new IdNetLeaderBoardListener.IdNetLeaderBoardGuiElement
        {
            Position = Child<MenuText>(board, "-"), Name = Child<MenuText>(board, "-"),
            Score = Child<MenuText>(board, "-"), Time = Child<MenuText>(board, "-")
        }).ToArray();
        Child<MenuText>(board, "Your global score:");
        listener.GlobalScore = Child<MenuText>(board, "-");
        // The page buttons are children of the leaderboard screen, where OnClick finds the
        // listener with GetComponentInParent.
        listener.PrevScorePage = Child<IdNetScorePageButton>(board, "Prev").gameObject;
        listener.NextScorePage = Child<IdNetScorePageButton>(board, "Next").gameObject;
        listener.PrevScorePage.GetComponent<IdNetScorePageButton>().Direction = "Prev";
        listener.NextScorePage.GetComponent<IdNetScorePageButton>().Direction = "Next";

        Child<MenuText>(Child<MenuScreen>(menu, "IdNetLeaderBoardGuest").gameObject, "Sign in to see the leaderboard");
        Child<IdNetLogOffButton>(Child<MenuScreen>(menu, "ProfileLogOff").gameObject, "Log off");
        Child<MenuText>(Child<MenuScreen>(menu, "Loading").gameObject, "Loading...");
        // Shows Main only, runs Init on its controls and fires its listeners before the first
        // frame.
        Menu.Instance.Activate("Main");
    }

    // An object under parent, named as its caption, with one component.
    static T Child<T>(GameObject parent, string caption) where T : Component, new()
    {
        // A new object starts as a root, and parenting it before AddComponent decides whether
        // Awake runs: under Assets it does not.
        GameObject child = new GameObject(caption);
        child.transform.parent = parent.transform;
        T component = child.AddComponent<T>();
        // Only menu controls take the caption as Text, the string a click must equal.
        if (component is MenuControl) (component as MenuControl).Text = caption;
        return component;
    }

    static Texture2D Blank(string name)
    {
        return new Texture2D { name = name };
    }

    static Level NewLevel(string name, params ImlLevelEditorPieceCache[] pieces)
    {
        return new Level(name) { MapPieces = pieces.ToList() };
    }

    static ImlLevelEditorPieceCache Piece(string name, float x, float timeToPark = 0)
    {
        return new ImlLevelEditorPieceCache { Name = name, LocalPos = new Vector3(x, 0, 0), LocalScale = new Vector3(1, 1, 1), TargetSpotTimeToPark = timeToPark };
    }
}
