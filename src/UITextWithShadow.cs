using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Texts with their shadows on a 3D button. The colours come from the button's colour methods, for
/// the current theme and the button's state.
/// </summary>
public class UITextWithShadow : UIRefreshableItem
{
    [SerializeField] private List<TextMeshProUGUI> texts = new List<TextMeshProUGUI>();
    [SerializeField] private List<TextMeshProUGUI> shadows = new List<TextMeshProUGUI>();
    /// <summary>
    /// Shown, in the shadow colour, only for buttons that Init with hasShadowForIcons.
    /// </summary>
    [SerializeField] private List<Image> iconShadows = new List<Image>();

    private TextWithShadowColorMethods colorMethods;
    private bool active = true;

    public void Init(TextWithShadowColorMethods colorMethods, bool hasShadowForIcons)
    {
        this.colorMethods = colorMethods;

        foreach (var iconShadow in iconShadows)
        {
            iconShadow.enabled = hasShadowForIcons;
        }

        RefreshColors();
    }

    public void RefreshTextsState(bool active)
    {
        this.active = active;
        RefreshColors();
    }

    public override void InitialSetup()
    {
    }

    public override void RefreshTheme(UITheme theme)
    {
        RefreshColors();
    }

    /// <summary>
    /// Nothing is coloured until both the colour methods (Init) and the theme (the manager) are
    /// known.
    /// </summary>
    private void RefreshColors()
    {
        if (colorMethods == null || currentTheme == null)
        {
            return;
        }

        var textColor = active ? colorMethods.ActiveText(currentTheme) : colorMethods.DisabledText(currentTheme);
        var shadowColor = active ? colorMethods.ActiveShadow(currentTheme) : colorMethods.DisabledShadow(currentTheme);

        foreach (var text in texts)
        {
            text.color = textColor;
        }

        foreach (var shadow in shadows)
        {
            shadow.color = shadowColor;
        }

        foreach (var iconShadow in iconShadows)
        {
            iconShadow.color = shadowColor;
        }
    }
}
