/*
 * Themes a popup frame: on setup the frame gets the global Panel material, and on each theme
 * refresh the shadow and background are recolored. The four corner patterns get the theme's
 * sprites or are hidden. Every image is then switched off and on again.
 */
using UnityEngine;
using UnityEngine.UI;
using Sirenix.OdinInspector;

public class UIPopupRefreshableItem : UIRefreshableItem
{
    [SerializeField]
    [Required]
    private Image frameImage;
    [SerializeField]
    [Required]
    private Image frameShadowImage;
    [SerializeField]
    [Required]
    private Image bgImage;
    [SerializeField]
    [Required]
    private Image patternBottomLeft;
    [SerializeField]
    [Required]
    private Image patternBottomRight;
    [SerializeField]
    [Required]
    private Image patternTopLeft;
    [SerializeField]
    [Required]
    private Image patternTopRight;

    public override void InitialSetup()
    {
        frameImage.material = MaterialsFactory.Instance.GetGlobalMaterial(GlobalMaterialType.Panel);
    }

    public override void RefreshTheme(UITheme theme)
    {
        frameShadowImage.color = theme.PopupsUnderFrameShadowColor;
        bgImage.color = theme.PopupsBgColor;

        // Each corner reads its own theme sprite, so a theme may fill some corners and leave
        // others empty.
        SetPattern(patternBottomLeft, theme.PopupPatternBottomLeft);
        SetPattern(patternBottomRight, theme.PopupPatternBottomRight);
        SetPattern(patternTopLeft, theme.PopupPatternTopLeft);
        SetPattern(patternTopRight, theme.PopupPatternTopRight);

        // Switching each Image off and on makes it go through its disable and enable handling,
        // which marks it to be redrawn with the new colors and sprites.
        frameImage.enabled = false;
        frameImage.enabled = true;
        frameShadowImage.enabled = false;
        frameShadowImage.enabled = true;
        bgImage.enabled = false;
        bgImage.enabled = true;
        patternBottomLeft.enabled = false;
        patternBottomLeft.enabled = true;
        patternBottomRight.enabled = false;
        patternBottomRight.enabled = true;
        patternTopLeft.enabled = false;
        patternTopLeft.enabled = true;
        patternTopRight.enabled = false;
        patternTopRight.enabled = true;
    }

    /// <summary>
    /// A null sprite keeps the old sprite but sets the color to black with zero alpha, hiding the
    /// corner. A real sprite gets a white tint, so it is drawn with its own colors.
    /// </summary>
    private void SetPattern(Image image, Sprite sprite)
    {
        if(sprite != null)
        {
            image.sprite = sprite;
            image.color = Color.white;
        }
        else
        {
            image.color = Color.black.ChangeA(0);
        }
    }
}
