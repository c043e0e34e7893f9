using UnityEngine;

/// <summary>
/// Settings-button variant of the three-layer button. It uses the blue settings material for the
/// active, clicked and disabled states alike, so the material does not change when the button is
/// disabled.
/// </summary>
public class UIBlueSettings3DButtonVisuals : UI3DButtonVisuals
{
    protected override GlobalMaterialType GetActiveButtonMaterialType()
    {
        return GlobalMaterialType.BlueSettingsButton;
    }
    
    protected override GlobalMaterialType GetClickedButtonMaterialType()
    {
        return GlobalMaterialType.BlueSettingsButton;
    }
    
    protected override GlobalMaterialType GetDisabledButtonMaterialType()
    {
        return GlobalMaterialType.BlueSettingsButton;
    }
    
    protected override TextWithShadowColorMethods GetTextWithShadowColorMethods()
    {
        // Each colour method ignores its argument: the first two return white and the last two
        // return the general settings-button shadow colour from the theme DB.
        return new TextWithShadowColorMethods(
            x => Color.white,
            x => Color.white,
            x => DBs.UIThemeDB.Generals.SettingsButtonsTextShadowColor,
            x => DBs.UIThemeDB.Generals.SettingsButtonsTextShadowColor
        );
    }
}
