/*
 * Read-only record of one world's popup and settings colours, filled from the serialized asset.
 * UIVisualsDB keeps one per world, and UIManager indexes that list directly by
 * CachedPlayerData.WorldID to refresh the welcome popup, so a world ID past the list's end throws.
 * Each field has a getter and no setter.
 */
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// Colours and images of the popups and settings buttons of one world.
/// </summary>
[System.Serializable]
public class UIVisualInfo
{
    [SerializeField] private List<Color> levelsBarBG;
    [SerializeField] private Color settingsButtonIconColor;
    [SerializeField] private Color settingsButtonIconColorDisabled;
    [SerializeField] private Sprite settingsCashImage;
    [SerializeField] private Color settingsExitButtonNormalMainBG;
    [SerializeField] private Color settingsExitButtonNormalSecondBG;
    [SerializeField] private Color settingsExitButtonPressedBG;
    [SerializeField] private Color textsColor;
    [SerializeField] private Color upgradeButtonDisabledBG;
    /// <summary>
    /// The upgrade button has main and second normal colours, a pressed colour and a disabled
    /// colour, while the settings exit button has no disabled colour.
    /// </summary>
    [SerializeField] private Color upgradeButtonNormalMainBG;
    [SerializeField] private Color upgradeButtonNormalSecondBG;
    [SerializeField] private Color upgradeButtonPressedBG;

    /// <summary>
    /// Returns the stored List itself, so a caller's writes change this entry for every later
    /// reader.
    /// </summary>
    public List<Color> LevelsBarBG
    {
        get { return levelsBarBG; }
    }

    public Color SettingsButtonIconColor
    {
        get { return settingsButtonIconColor; }
    }

    public Color SettingsButtonIconColorDisabled
    {
        get { return settingsButtonIconColorDisabled; }
    }

    public Sprite SettingsCashImage
    {
        get { return settingsCashImage; }
    }

    public Color SettingsExitButtonNormalMainBG
    {
        get { return settingsExitButtonNormalMainBG; }
    }

    public Color SettingsExitButtonNormalSecondBG
    {
        get { return settingsExitButtonNormalSecondBG; }
    }

    public Color SettingsExitButtonPressedBG
    {
        get { return settingsExitButtonPressedBG; }
    }

    public Color TextsColor
    {
        get { return textsColor; }
    }

    public Color UpgradeButtonDisabledBG
    {
        get { return upgradeButtonDisabledBG; }
    }

    public Color UpgradeButtonNormalMainBG
    {
        get { return upgradeButtonNormalMainBG; }
    }

    public Color UpgradeButtonNormalSecondBG
    {
        get { return upgradeButtonNormalSecondBG; }
    }

    public Color UpgradeButtonPressedBG
    {
        get { return upgradeButtonPressedBG; }
    }
}
