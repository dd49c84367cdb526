using UnityEngine;

public class GameManager : BMBSingleton<GameManager>
{
    public bool inGame;

    /// <summary>
    /// Loads the current level (1 is the first) of the level editor data on this object.
    /// </summary>
    public void StartGame()
    {
        ImlLevelEditorData levelEditorData = GetComponent<ImlLevelEditorData>();
        levelEditorData.Levels[P_Levels.I.CurrentLevelCnt - 1].Load(levelEditorData);
        inGame = true;
    }

    public static void StopObject(Rigidbody body, bool stopRotation)
    {
        body.velocity = Vector3.zero;
        if (stopRotation)
        {
            body.angularVelocity = Vector3.zero;
        }
    }
}
