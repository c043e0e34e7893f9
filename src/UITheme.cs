/*
 * Read-only record of one world's look, filled from the serialized asset. UIThemeDB keeps a list
 * of these, and UIManager picks the one for the player's world. It passes that theme to every
 * registered UIRefreshableItem at start, on a world change or reset, on each UI refresh, and to
 * items that register later. Every field is private with a getter and no setter, so run-time code
 * can change a theme only through the List properties, which hand out the stored lists. Unity
 * serializes each field by its name, so renaming a field drops the value stored under the old
 * name.
 */
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// The look of one world: its name, the next world's name and the colours and patterns of its
/// screens. A Sprite left unset stays null.
/// </summary>
[System.Serializable]
public class UITheme
{
    /// <summary>
    /// Unity gives an unset serialized int the value 0, so a theme whose ID was never entered
    /// matches world 0.
    /// </summary>
    [SerializeField] private int worldID;
    [SerializeField] private string worldName;
    [SerializeField] private string nextWorldName;
    /// <summary>
    /// Sprite slots hold references to assets, so several themes may point at one Sprite and share
    /// it.
    /// </summary>
    [SerializeField] private Sprite bottomPanelBgPattern;
    [SerializeField] private Color bottomPanelButtonsBg;
    /// <summary>
    /// A ColorsPreset carries three colours, r, g and b. UnityExtensions.SetColors writes them into
    /// a material's _R, _G and _B slots.
    /// </summary>
    [SerializeField] private ColorsPreset bottomPanelTimerColors;
    [SerializeField] private Color bottomPanelTimerTextColor;
    [SerializeField] private Color comebackPopupDescriptionTextsColor;
    [SerializeField] private Color fortuneWheelButtonsOutline;
    [SerializeField] private Color generalGreyButtonTextColor;
    [SerializeField] private Color generalGreyButtonTextShadowColor;
    [SerializeField] private Sprite popupPatternBottomLeft;
    [SerializeField] private Sprite popupPatternBottomRight;
    [SerializeField] private Sprite popupPatternTopLeft;
    [SerializeField] private Sprite popupPatternTopRight;
    [SerializeField] private Color popupsBgColor;
    [SerializeField] private Color popupsTitleTextColor;
    [SerializeField] private Color popupsTitleTextShadowColor;
    [SerializeField] private Color popupsUnderFrameShadowColor;
    [SerializeField] private Color screenHeaderMultibuyButtonBg;
    [SerializeField] private Color screenHeaderTitleShadowColor;
    [SerializeField] private Color screenHeaderTitleTextColor;
    [SerializeField] private Color screenPanelBuildingBg;
    [SerializeField] private Color screenPanelBuildingIconBg;
    [SerializeField] private Color screenPanelIncomeBarAnimBgColor;
    [SerializeField] private Color screenPanelIncomeBarAnimFillColor;
    [SerializeField] private Color screenPanelIncomeBarBg;
    [SerializeField] private Color screenPanelIncomeBarFill;
    /// <summary>
    /// The three level lists are separate fields, and nothing here ties their lengths together.
    /// Indexing any of them past its Count throws ArgumentOutOfRangeException.
    /// </summary>
    [SerializeField] private List<Color> screenPanelLevelTextColors;
    [SerializeField] private List<Color> screenPanelLevelsBarBG;
    [SerializeField] private List<Color> screenPanelLevelsBarFill;
    [SerializeField] private Color screenPanelLockInGarageColor;
    [SerializeField] private Color screenPanelUpgradeButtonCostTextColor;
    [SerializeField] private Color screenPanelUpgradeButtonTextColor;
    [SerializeField] private Color screenPanelUpgradeButtonTextShadowColor;
    /// <summary>
    /// Read through ScreenPanelBg. The stored colour lives under this field name, so the property
    /// can be renamed freely but the field cannot be renamed without losing the colour.
    /// </summary>
    [SerializeField] private Color screnPanelBg;
    [SerializeField] private Sprite screwSprite;
    [SerializeField] private Color settingsBgColor;
    [SerializeField] private Color settingsBgDarkerColor;
    [SerializeField] private Color shopPopupDescriptionTextsColor;
    [SerializeField] private Color shopScreenBonusTextMainColor;
    [SerializeField] private Color shopScreenElemBg;
    [SerializeField] private Color shopScreenElemNameTextColor;
    [SerializeField] private Color shopScreenElemTargetTextColor;
    [SerializeField] private Color shopScreenIconBg;
    [SerializeField] private Sprite standardBannerPattern;
    [SerializeField] private ColorsPreset standardSecondaryButtonsDisabledPreset;
    [SerializeField] private ColorsPreset standardSecondaryButtonsIconsPreset;
    [SerializeField] private Color storyNotePopupExitButtonBg;
    [SerializeField] private Color storyNotePopupExitButtonTextColor;
    [SerializeField] private Color storyNotePopupExitButtonTextShadowColor;
    [SerializeField] private Color upgradesScreenBonusTextMainColor;
    [SerializeField] private Color upgradesScreenBonusTextSecondaryColor;
    [SerializeField] private Color upgradesScreenElemBg;
    [SerializeField] private Color upgradesScreenElemNameTextColor;
    [SerializeField] private Color upgradesScreenElemTargetTextColor;
    [SerializeField] private Color upgradesScreenIconBg;

    /// <summary>
    /// UIManager finds its theme with List.Find on this ID. If two themes share an ID, the first in
    /// the list wins. If none matches, Find returns null, which UITextWithShadow treats as no theme
    /// and leaves its texts uncoloured.
    /// </summary>
    public int WorldID
    {
        get { return worldID; }
    }

    public string WorldName
    {
        get { return worldName; }
    }

    public string NextWorldName
    {
        get { return nextWorldName; }
    }

    /// <summary>
    /// Sprite is a Unity object, so this returns a reference to the one shared asset, not a copy.
    /// </summary>
    public Sprite BottomPanelBgPattern
    {
        get { return bottomPanelBgPattern; }
    }

    /// <summary>
    /// Color is a struct, so each colour getter returns a copy. Changing its fields, as ChangeA
    /// does on its own argument, leaves the theme's value untouched.
    /// </summary>
    public Color BottomPanelButtonsBg
    {
        get { return bottomPanelButtonsBg; }
    }

    public ColorsPreset BottomPanelTimerColors
    {
        get { return bottomPanelTimerColors; }
    }

    public Color BottomPanelTimerTextColor
    {
        get { return bottomPanelTimerTextColor; }
    }

    public Color ComebackPopupDescriptionTextsColor
    {
        get { return comebackPopupDescriptionTextsColor; }
    }

    public Color FortuneWheelButtonsOutline
    {
        get { return fortuneWheelButtonsOutline; }
    }

    public Color GeneralGreyButtonTextColor
    {
        get { return generalGreyButtonTextColor; }
    }

    public Color GeneralGreyButtonTextShadowColor
    {
        get { return generalGreyButtonTextShadowColor; }
    }

    public Sprite PopupPatternBottomLeft
    {
        get { return popupPatternBottomLeft; }
    }

    public Sprite PopupPatternBottomRight
    {
        get { return popupPatternBottomRight; }
    }

    public Sprite PopupPatternTopLeft
    {
        get { return popupPatternTopLeft; }
    }

    public Sprite PopupPatternTopRight
    {
        get { return popupPatternTopRight; }
    }

    public Color PopupsBgColor
    {
        get { return popupsBgColor; }
    }

    public Color PopupsTitleTextColor
    {
        get { return popupsTitleTextColor; }
    }

    public Color PopupsTitleTextShadowColor
    {
        get { return popupsTitleTextShadowColor; }
    }

    public Color PopupsUnderFrameShadowColor
    {
        get { return popupsUnderFrameShadowColor; }
    }

    public Color ScreenHeaderMultibuyButtonBg
    {
        get { return screenHeaderMultibuyButtonBg; }
    }

    public Color ScreenHeaderTitleShadowColor
    {
        get { return screenHeaderTitleShadowColor; }
    }

    public Color ScreenHeaderTitleTextColor
    {
        get { return screenHeaderTitleTextColor; }
    }

    public Color ScreenPanelBuildingBg
    {
        get { return screenPanelBuildingBg; }
    }

    public Color ScreenPanelBuildingIconBg
    {
        get { return screenPanelBuildingIconBg; }
    }

    public Color ScreenPanelIncomeBarAnimBgColor
    {
        get { return screenPanelIncomeBarAnimBgColor; }
    }

    public Color ScreenPanelIncomeBarAnimFillColor
    {
        get { return screenPanelIncomeBarAnimFillColor; }
    }

    public Color ScreenPanelIncomeBarBg
    {
        get { return screenPanelIncomeBarBg; }
    }

    public Color ScreenPanelIncomeBarFill
    {
        get { return screenPanelIncomeBarFill; }
    }

    /// <summary>
    /// Returns the stored List itself, not a copy, so a caller that adds, removes or overwrites an
    /// element changes this theme for every later reader.
    /// </summary>
    public List<Color> ScreenPanelLevelTextColors
    {
        get { return screenPanelLevelTextColors; }
    }

    /// <summary>
    /// The same shared-list rule as ScreenPanelLevelTextColors applies: writes through this getter
    /// change the theme itself.
    /// </summary>
    public List<Color> ScreenPanelLevelsBarBG
    {
        get { return screenPanelLevelsBarBG; }
    }

    /// <summary>
    /// Also the stored list, and its Count is independent of the other two level lists.
    /// </summary>
    public List<Color> ScreenPanelLevelsBarFill
    {
        get { return screenPanelLevelsBarFill; }
    }

    public Color ScreenPanelLockInGarageColor
    {
        get { return screenPanelLockInGarageColor; }
    }

    public Color ScreenPanelUpgradeButtonCostTextColor
    {
        get { return screenPanelUpgradeButtonCostTextColor; }
    }

    public Color ScreenPanelUpgradeButtonTextColor
    {
        get { return screenPanelUpgradeButtonTextColor; }
    }

    public Color ScreenPanelUpgradeButtonTextShadowColor
    {
        get { return screenPanelUpgradeButtonTextShadowColor; }
    }

    /// <summary>
    /// The only getter here whose field name differs from its own: it reads screnPanelBg.
    /// </summary>
    public Color ScreenPanelBg
    {
        get { return screnPanelBg; }
    }

    public Sprite ScrewSprite
    {
        get { return screwSprite; }
    }

    public Color SettingsBgColor
    {
        get { return settingsBgColor; }
    }

    public Color SettingsBgDarkerColor
    {
        get { return settingsBgDarkerColor; }
    }

    public Color ShopPopupDescriptionTextsColor
    {
        get { return shopPopupDescriptionTextsColor; }
    }

    public Color ShopScreenBonusTextMainColor
    {
        get { return shopScreenBonusTextMainColor; }
    }

    public Color ShopScreenElemBg
    {
        get { return shopScreenElemBg; }
    }

    public Color ShopScreenElemNameTextColor
    {
        get { return shopScreenElemNameTextColor; }
    }

    public Color ShopScreenElemTargetTextColor
    {
        get { return shopScreenElemTargetTextColor; }
    }

    public Color ShopScreenIconBg
    {
        get { return shopScreenIconBg; }
    }

    public Sprite StandardBannerPattern
    {
        get { return standardBannerPattern; }
    }

    /// <summary>
    /// Like every ColorsPreset here, it can be passed to UnityExtensions.SetColors, which reads its
    /// r, g and b.
    /// </summary>
    public ColorsPreset StandardSecondaryButtonsDisabledPreset
    {
        get { return standardSecondaryButtonsDisabledPreset; }
    }

    public ColorsPreset StandardSecondaryButtonsIconsPreset
    {
        get { return standardSecondaryButtonsIconsPreset; }
    }

    public Color StoryNotePopupExitButtonBg
    {
        get { return storyNotePopupExitButtonBg; }
    }

    public Color StoryNotePopupExitButtonTextColor
    {
        get { return storyNotePopupExitButtonTextColor; }
    }

    public Color StoryNotePopupExitButtonTextShadowColor
    {
        get { return storyNotePopupExitButtonTextShadowColor; }
    }

    /// <summary>
    /// The upgrades screen's bonus text has a main and a secondary colour, while the shop screen's
    /// has only a main one.
    /// </summary>
    public Color UpgradesScreenBonusTextMainColor
    {
        get { return upgradesScreenBonusTextMainColor; }
    }

    public Color UpgradesScreenBonusTextSecondaryColor
    {
        get { return upgradesScreenBonusTextSecondaryColor; }
    }

    public Color UpgradesScreenElemBg
    {
        get { return upgradesScreenElemBg; }
    }

    public Color UpgradesScreenElemNameTextColor
    {
        get { return upgradesScreenElemNameTextColor; }
    }

    public Color UpgradesScreenElemTargetTextColor
    {
        get { return upgradesScreenElemTargetTextColor; }
    }

    /// <summary>
    /// Last of the per-screen colours. Like every Color getter here it returns a copy, so callers
    /// can change its alpha with ChangeA without touching the theme.
    /// </summary>
    public Color UpgradesScreenIconBg
    {
        get { return upgradesScreenIconBg; }
    }
}
