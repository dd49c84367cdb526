using UnityEngine;
using System;

/// <summary>
/// One piece of a level: the prefab's name and where it stands.
/// </summary>
[Serializable]
public class ImlLevelEditorPieceCache
{
    public string Name;
    public Vector3 LocalPos;
    public Vector3 LocalEuler;
    public Vector3 LocalScale;
    public float TargetSpotTimeToPark;
}
