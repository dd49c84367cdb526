/*
 * A menu control drawn as a plain GUI label in its style.
 */
using UnityEngine;

public class MenuText : MenuControl
{
    public override void Draw()
    {
        GUI.Label(Position, Text, Style);
    }
}
