/*
 * Two click handlers, each opening its own stored address through Application.OpenURL.
 */
using UnityEngine;

public class LinkManager : BMBSingleton<LinkManager>
{
    public string LogoUrl;
    public string IdNetLogoUrl;

    public void ClickedLogo()
    {
        Application.OpenURL(LogoUrl);
    }

    public void ClickedIdNetLogo()
    {
        Application.OpenURL(IdNetLogoUrl);
    }
}
