/*
 * Fills and themes the shop and in-app popup. Init sets localization terms for the title, its
 * shadow and up to two descriptions. InitialSetup assigns one global material type to both
 * backgrounds, RefreshTheme colors the title and first description, and closing is left to
 * PopupManager.
 */
using I2.Loc;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.UI;

public class UIShopAndInAppPopupVisualController : UIRefreshableItem
{
    [SerializeField, Required] private Image titleBg;
    [SerializeField, Required] private Image mainAreaBg;
    [SerializeField, Required] private Localize titleText;
    [SerializeField, Required] private Localize titleShadowText;
    [SerializeField, Required] private Localize firstDescriptionText;
    [SerializeField, Required] private Localize secondDescriptionText;

    public void Init(string titleTerm, string firstDescTerm, string secondTerm)
    {
        titleText.SetTerm(titleTerm);
        titleShadowText.SetTerm(titleTerm);
        firstDescriptionText.SetTerm(firstDescTerm);

        // An empty or null second term hides the second description, so a popup can show one or
        // two descriptions.
        if (!string.IsNullOrEmpty(secondTerm))
        {
            secondDescriptionText.gameObject.SetActive(true);
            secondDescriptionText.SetTerm(secondTerm);
        }
        else
        {
            secondDescriptionText.gameObject.SetActive(false);
        }
    }

    public override void InitialSetup()
    {
        titleBg.material = MaterialsFactory.Instance.GetGlobalMaterial(GlobalMaterialType.ShopAndInappPopupBg);
        mainAreaBg.material = MaterialsFactory.Instance.GetGlobalMaterial(GlobalMaterialType.ShopAndInappPopupBg);
    }

    public override void RefreshTheme(UITheme theme)
    {
        // Colors go on the TextMeshProUGUI found beside each Localize component; the shadow and
        // second description keep their own colors.
        titleText.GetComponent<TMPro.TextMeshProUGUI>().color = theme.PopupsTitleTextColor;
        firstDescriptionText.GetComponent<TMPro.TextMeshProUGUI>().color = theme.ShopPopupDescriptionTextsColor;
    }

    public void OnCloseButton()
    {
        PopupManager.Instance.TryCloseShopAndInappPopUp();
    }
}
