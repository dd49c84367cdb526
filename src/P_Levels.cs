/*
 * Keeps the current level and the unlocked level count, which starts at 1. LoadLevelsData reads
 * the count from PlayerPrefs under IdNetManager's per-player key, then refreshes every LevelGui.
 * Level n is unlocked while n is at most the count: a count of 2 unlocks levels 1 and 2.
 */
using UnityEngine;

public class P_Levels : BMBSingleton<P_Levels>
{
    private const string FIELD_UNLOCKED_LEVELS = "UnlockedLevels";

    public int CurrentLevelCnt = 1;
    private int unlockedLevelCount = 1;

    /// <summary>
    /// Reads the player's unlocked level count, 1 where none is stored, and updates the buttons.
    /// </summary>
    public void LoadLevelsData()
    {
        unlockedLevelCount = PlayerPrefs.GetInt(IdNetManager.I.GetAppKey(FIELD_UNLOCKED_LEVELS), 1);
        UpdateAllLevelGui();
    }

    public int GetUnlockedLevelCount()
    {
        return unlockedLevelCount;
    }

    public bool IsLevelUnlocked(int levelNum)
    {
        return levelNum <= unlockedLevelCount;
    }

    public void UpdateAllLevelGui()
    {
        foreach (LevelGui levelGui in FindObjectsOfType<LevelGui>())
        {
            levelGui.SetLevelNum();
            levelGui.Init();
        }
    }
}
