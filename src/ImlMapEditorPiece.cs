using UnityEngine;

// Marks a map piece that Level.Load can place, reuse or pool.
public class ImlMapEditorPiece : MonoBehaviour
{
}
