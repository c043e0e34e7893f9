using UnityEngine;
using TMPro;
using Sirenix.OdinInspector;
using UnityEngine.UI;

/// <summary>
/// Research screen header: materials are set once, colours on each theme change.
/// </summary>
public class UIUpgradesScreenHeaderVisualManager : UIRefreshableItem
{
    [SerializeField] [Required] private Image bg;
    [SerializeField] [Required] private Image titleBg;
    [SerializeField] [Required] private TextMeshProUGUI title;
    [SerializeField] [Required] private TextMeshProUGUI titleShadow;

    public override void InitialSetup()
    {
        bg.material = MaterialsFactory.Instance.GetGlobalMaterial(GlobalMaterialType.Panel);
        titleBg.material = MaterialsFactory.Instance.GetGlobalMaterial(GlobalMaterialType.TextBackground);
    }

    public override void RefreshTheme(UITheme theme)
    {
        title.color = theme.ScreenHeaderTitleTextColor;
        titleShadow.color = theme.ScreenHeaderTitleShadowColor;
    }
}
