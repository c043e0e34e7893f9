using System;
using UnityEngine;

/// <summary>
/// The text and shadow colours of a button, for its active and disabled states, read from a theme.
/// </summary>
public class TextWithShadowColorMethods
{
    public Func<UITheme, Color> ActiveText { get; }
    public Func<UITheme, Color> DisabledText { get; }
    public Func<UITheme, Color> ActiveShadow { get; }
    public Func<UITheme, Color> DisabledShadow { get; }

    public TextWithShadowColorMethods(Func<UITheme, Color> activeText, Func<UITheme, Color> disabledText,
        Func<UITheme, Color> activeShadow, Func<UITheme, Color> disabledShadow)
    {
        ActiveText = activeText;
        DisabledText = disabledText;
        ActiveShadow = activeShadow;
        DisabledShadow = disabledShadow;
    }
}
