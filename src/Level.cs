/*
 * Level holds a named list of cached map pieces plus its LevelData, and Load rebuilds the scene to
 * match that list. Load reuses scene or pooled ImlMapEditorPiece objects whose name equals a
 * piece's name, creates missing ones from the editor's prefabs through Ext.Instantiate, and places
 * them under the /LevelData root. Leftover objects are pooled in a static list shared by every
 * Level in play mode and destroyed in the editor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// This represents a level - a level can essentially have different
/// speeds, pick up spots, targets and mission types.
/// </summary>
[Serializable]
public class Level
{
  public Level(string levelName = "Unnamed")
  {
    this.Name = levelName;
  }
  /// <summary>
  /// Objects whose name contains this marker are never pooled or destroyed by Load; it logs an
  /// error instead.
  /// </summary>
  public const string DEF_SINGLETON = "[S]";
  public string Name;
  public List<ImlLevelEditorPieceCache> MapPieces;
  public LevelData LevelData = new LevelData();

  static readonly List<ImlMapEditorPiece> _pooled = new List<ImlMapEditorPiece>();

  public override string ToString ()
  {
    return this.Name;
  }

  public void Load (ImlLevelEditorData imlLevelEditor)
  {
    // Outside play mode a missing piece list just leaves the scene unchanged.
    if (this.MapPieces == null)
    {
      if (Application.isPlaying) throw new Exception("Map Pieces not initialized!");
      return;
    }
    
    var currentMapObjects = GameObject.FindObjectsOfType<ImlMapEditorPiece>().ToList();
    if (_pooled != null && _pooled.Count > 0)
    {
      currentMapObjects.AddRange(_pooled);
    }

    var levelDataParent = (GameObject.Find("/LevelData") == null) ? null : GameObject.Find("/LevelData").transform;
    // Without a /LevelData root object Load stops before touching anything, keeping the pool as it
    // was.
    if (levelDataParent == null) return;
    foreach (var mapPiece in this.MapPieces)
    {
      // Matches by name only; each match is removed from the candidates, so two pieces with the
      // same name take two different objects or create a second one.
      var reusableGameObject = currentMapObjects.FirstOrDefault((listItem) => listItem.name == mapPiece.Name);
      Transform resultObject;
      if (reusableGameObject == null)
      {
        var prefab = imlLevelEditor.MapPrefabs.FirstOrDefault(go => go.name == mapPiece.Name);
        if(prefab == null) throw new Exception("The Iml Level Editor MUST supply a prefab to use for each piece. Piece " + mapPiece.Name + " not found!");
        resultObject = Ext.Instantiate(prefab).transform;
      }
      else
      {
        resultObject = reusableGameObject.transform;
        resultObject.gameObject.SetActive(true);
        currentMapObjects.Remove(reusableGameObject.GetComponent<ImlMapEditorPiece>());
      }

		resultObject.localPosition = mapPiece.LocalPos;
		resultObject.localEulerAngles = mapPiece.LocalEuler;
		resultObject.localScale = mapPiece.LocalScale;

      if (resultObject.GetComponent<TargetSpot>() != null)
      {
        var spot = resultObject.GetComponent<TargetSpot>();
        spot.TimeToPark = mapPiece.TargetSpotTimeToPark;
      }

      if (resultObject.GetComponent<Rigidbody>() != null)
        GameManager.StopObject(resultObject.GetComponent<Rigidbody>(), true);

      if (resultObject.parent != levelDataParent)
        resultObject.parent = levelDataParent;
    }


    // The pool is rebuilt from this load's leftovers, which already include pooled objects that
    // were not reused.
    _pooled.Clear();

    foreach (var objectToDestroy in currentMapObjects)
    {      
      if (objectToDestroy.name.Contains(DEF_SINGLETON))
      {
        Debug.LogError("Level: " + Name + " needs to use " + objectToDestroy.name + " as it as marked as singleton!");
        continue;
      }
      if (Application.isPlaying)
      {
        objectToDestroy.gameObject.SetActive(false);
        if (_pooled != null) _pooled.Add(objectToDestroy);
        continue;
      }
      if (objectToDestroy != null && objectToDestroy.gameObject != null)
        UnityEngine.Object.DestroyImmediate(objectToDestroy.gameObject);
    }

    currentMapObjects.Clear();
  }
}

public static class Ext
{
  public static void RemoveCloneExtension(UnityEngine.Object instantiatedObject)
  {
    instantiatedObject.name = instantiatedObject.name.Replace("(Clone)", string.Empty);
  }

  /// <summary>
  /// Strips the "(Clone)" suffix so created objects keep the prefab name that the next Load matches
  /// on.
  /// </summary>
  public static T Instantiate<T>(T prefab) where T : UnityEngine.Object
  {
    var newGameObject = UnityEngine.Object.Instantiate(prefab);
    RemoveCloneExtension(newGameObject);
    return newGameObject;
  }
}
