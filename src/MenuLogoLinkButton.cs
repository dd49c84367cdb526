/*
 * A menu button that forwards clicks to the LinkManager singleton: the Y8 logo type calls
 * ClickedLogo, and any other type, here only IDNET, calls ClickedIdNetLogo.
 */
using UnityEngine;

public class MenuLogoLinkButton : MenuButton 
{
    public MenuLogoLinkButton.LogoType MenuLogoType;
  public enum LogoType
  {
      Y8,
      IDNET,
  }
    #region implemented abstract members of MenuButton
    public override void OnClick ()
    {
        // Any value other than TELMERIA opens the IdNet link.
        if(MenuLogoType == LogoType.Y8) {
            BMBSingleton<LinkManager>.I.ClickedLogo();
        } else {
            BMBSingleton<LinkManager>.I.ClickedIdNetLogo();
        }
    }

    public override void OnMouseOver ()
    {
    }

    #endregion
}
