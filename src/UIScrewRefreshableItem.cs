/*
 * Sets its own Image's sprite to the theme's screw sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIScrewRefreshableItem : UIRefreshableItem
{
    public override void InitialSetup()
    {
        
    }
    public override void RefreshTheme(UITheme theme)
    {
        GetComponent<Image>().sprite = theme.ScrewSprite;
    }
}
