/*
 * Draws a GUI button each GUI pass and calls OnClick whenever the button reports a press.
 */
using UnityEngine;

public abstract class MenuButton : MenuControl
{
    public abstract void OnClick();

    public abstract void OnMouseOver();

    public override void Draw()
    {
        if (GUI.Button(Position, Text, Style))
        {
            OnClick();
        }
    }
}
