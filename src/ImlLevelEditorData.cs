/*
 * Holds map prefabs and levels; GameManager loads level n from index n-1.
 */
using UnityEngine;
using System.Collections.Generic;

public class ImlLevelEditorData : MonoBehaviour
{
    public List<GameObject> MapPrefabs = new List<GameObject>();
    public List<Level> Levels = new List<Level>();
}
