/*
 * Checks the rules under the jobs on the same fresh scene: which objects a level load keeps,
 * reuses, destroys or rejects, and what the leaderboard shows when its result cannot be read.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the jobs rest on, beyond each job's own path.
/// </summary>
public class RuleTests : SceneTests
{
    [Fact]
    public void LevelLoadKeepsSingletonsAndRejectsWhatItCannotPlace()
    {
        ImlLevelEditorData editor = GameManager.I.GetComponent<ImlLevelEditorData>();
        // An object with the [S] prefix already in the scene is reported as needed by level 1 and
        // left active.
        new GameObject("[S]Camera").AddComponent<ImlMapEditorPiece>();
        editor.Levels[0].Load(editor);
        Assert.Contains("Level: 1 needs to use [S]Camera", output.ToString());
        Assert.True(GameObject.Find("/[S]Camera").activeSelf);

        Level missing = new Level { MapPieces = new List<ImlLevelEditorPieceCache> { new ImlLevelEditorPieceCache { Name = "Boat" } } };
        // A piece name the editor cannot place, and a level with no piece list, both make Load
        // throw.
        Assert.Throws<Exception>(() => missing.Load(editor));
        Assert.Throws<Exception>(() => new Level().Load(editor));
    }

    [Fact]
    public void LevelLoadOutsidePlayModeDestroysLeftovers()
    {
        ImlLevelEditorData editor = GameManager.I.GetComponent<ImlLevelEditorData>();
        editor.Levels[0].Load(editor);
        // Outside play mode, the leftovers of level 1 are destroyed instead of pooled, so even
        // inactive rigidbodies are gone.
        Application.isPlaying = false;
        new Level().Load(editor);
        editor.Levels[1].Load(editor);
        Assert.Empty(GameObject.Find("/LevelData").GetComponentsInChildren<Rigidbody>(true));
    }

    [Fact]
    public void ResultThatIsNoListLeavesDashes()
    {
        IdNetLeaderBoardListener listener = Find<IdNetLeaderBoardListener>("IdNetLeaderBoard");
        // A result that is no list leaves every row and the global score showing a dash.
        listener.ResultListener("offline");
        Assert.Equal("-", listener.IdNetLeaderBoardGuiElements[0].Name.Text);
        Assert.Equal("-", listener.GlobalScore.Text);
    }
}
