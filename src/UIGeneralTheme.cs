/*
 * Holds the settings buttons' text shadow colour and yellow button preset, kept once in UIThemeDB
 * as its Generals entry beside the per-world themes.
 */
using UnityEngine;

/// <summary>
/// Colours shared by every world.
/// </summary>
[System.Serializable]
public class UIGeneralTheme
{
    [SerializeField] private Color settingsButtonsTextShadowColor;
    [SerializeField] private ColorsPreset settingsYellowButtonColors;

    public Color SettingsButtonsTextShadowColor
    {
        get { return settingsButtonsTextShadowColor; }
    }

    public ColorsPreset SettingsYellowButtonColors
    {
        get { return settingsYellowButtonColors; }
    }
}
