/*
 * A serializable set of level-button textures, text size and text colour that Menu holds as
 * MenuStyle.
 */
using UnityEngine;
using System;

[Serializable]
public class MenuStyle
{
    public Texture2D LevelButton;
    public Texture2D LevelButtonNext;
    public Texture2D LevelButtonTap;
    public Texture2D LevelButtonHover;
    public Texture2D LevelButtonDisabled;
    public int LevelButtonTextSize;
    public Color LevelButtonTextColor;
}
