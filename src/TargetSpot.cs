/*
 * Holds one float, TimeToPark, for the object it sits on.
 */
using UnityEngine;

public class TargetSpot : MonoBehaviour
{
    public float TimeToPark;
}
