/*
 * A label control; Init, run when its screen shows, makes Background the style's normal background
 * and BackgroundTap its pressed one.
 */
using UnityEngine;

namespace MoreGamers.Android
{
    public class MoreGamesImageMenu : MenuControl
    {
        public Texture2D Background;
        public Texture2D BackgroundTap;

        public override void Init()
        {
            base.Init();
            Style.normal.background = Background;
            Style.active.background = BackgroundTap;
        }

        public override void Draw()
        {
            GUI.Label(Position, Text, Style);
        }
    }
}
