/*
 * Styles the buildings screen header and keeps its title on the current world's name. Init hands
 * the multi-buy button to the tutorial data and initialises it. InitialSetup assigns the panel and
 * text-background materials, and each theme refresh recolours the title and its shadow and sets
 * their localization term.
 */
using I2.Loc;
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UIBuildingsScreenHeaderVisualManager : UIRefreshableItem
{
    [SerializeField, Required] private Image bg;
    [SerializeField, Required] private Image titleBg;
    [SerializeField, Required] private TextMeshProUGUI title;
    [SerializeField, Required] private TextMeshProUGUI titleShadow;
    [SerializeField, Required] private UIMultiBuyButtonController multiBuyButtonController;
    [SerializeField, Required] private Localize localizeTitle;
    [SerializeField, Required] private Localize localizeTitleShadow;

    public void Init(Tutorial.TutorialData tutorialData)
    {
        // The tutorial data receives the button's game object before the button is initialised.
        tutorialData.MultiBuyButton = multiBuyButtonController.gameObject;
        multiBuyButtonController.Init();
    }
    
    public override void InitialSetup()
    {
        bg.material = MaterialsFactory.Instance.GetGlobalMaterial(GlobalMaterialType.Panel);
        titleBg.material = MaterialsFactory.Instance.GetGlobalMaterial(GlobalMaterialType.TextBackground);
    }

    public override void RefreshTheme(UITheme theme)
    {
        title.color = theme.ScreenHeaderTitleTextColor;
        titleShadow.color = theme.ScreenHeaderTitleShadowColor;

        // Both localize components get the same term, built from the theme's world name; for
        // example, "Green Valley" gives "Worlds/green_valley".
        localizeTitle.SetTerm(TermManager.GetWorldTerm(theme.WorldName));
        localizeTitleShadow.SetTerm(TermManager.GetWorldTerm(theme.WorldName));
    }
}
