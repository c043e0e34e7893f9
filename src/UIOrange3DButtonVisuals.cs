/*
 * Sets the materials and text colors for the orange 3D button style. Active and clicked states
 * share the ButtonColors material, and the disabled state uses DisabledButtonColors.
 */
using UnityEngine;

public class UIOrange3DButtonVisuals : UI3DButtonVisuals
{
    protected override GlobalMaterialType GetActiveButtonMaterialType() => GlobalMaterialType.ButtonColors;

    protected override GlobalMaterialType GetClickedButtonMaterialType() => GlobalMaterialType.ButtonColors;

    protected override GlobalMaterialType GetDisabledButtonMaterialType() => GlobalMaterialType.DisabledButtonColors;

    protected override TextWithShadowColorMethods GetTextWithShadowColorMethods()
    {
        // Four theme selectors supply the upgrade-button text and shadow colors and the general
        // grey text and shadow colors.
        return new TextWithShadowColorMethods(
            x => x.ScreenPanelUpgradeButtonTextColor,
            x => x.GeneralGreyButtonTextColor,
            x => x.ScreenPanelUpgradeButtonTextShadowColor,
            x => x.GeneralGreyButtonTextShadowColor);
    }
}
