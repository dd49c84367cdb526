/*
 * Serializable per-level settings: hint, pickup and deliver texts, a completion time, the level
 * and time types, and the racing track count and opponent handicap, both defaulting to 1.
 */
using UnityEngine;
using System;

[Serializable]
public class LevelData
{
    [Multiline] public string hint;
    [Multiline] public string pickup;
    [Multiline] public string deliver;
    public float TimeToComplete;

    public LevelType levelType;
    public TimeType timeType;

    public int RacingTrackCount = 1;
    public float RacingOponentHandicap = 1f;


    public enum LevelType
    {
        Normal,
        Pickup,
        Takeover,
        Trailer,
        Racing,
    }

    public enum TimeType
    {
        NoTime,
        LevelTime,
        PickUpTime,
        PickedUpTime
    }
}
