/*
 * Yellow settings button visuals in which the active, clicked and disabled states all return the
 * same material, so the material never changes with button state.
 */
using UnityEngine;

public class UIYellowSettings3DButtonVisuals : UI3DButtonVisuals
{
    protected override GlobalMaterialType GetActiveButtonMaterialType()
    {
        return GlobalMaterialType.YellowSettingsButton;
    }

    protected override GlobalMaterialType GetClickedButtonMaterialType()
    {
        return GlobalMaterialType.YellowSettingsButton;
    }

    protected override GlobalMaterialType GetDisabledButtonMaterialType()
    {
        return GlobalMaterialType.YellowSettingsButton;
    }

    protected override TextWithShadowColorMethods GetTextWithShadowColorMethods()
    {
        // Two colours are fixed white and two read SettingsYellowButtonColors.b; each lambda
        // ignores its argument.
        return new TextWithShadowColorMethods(x => Color.white, x => Color.white, x => DBs.UIThemeDB.Generals.SettingsYellowButtonColors.b, 
            x => DBs.UIThemeDB.Generals.SettingsYellowButtonColors.b);
    }
}
