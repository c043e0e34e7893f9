/*
 * Visual side of the withdraw-consent popup: Show and Hide toggle the holder object, and Init sets
 * up the quit button and then hides the popup. InitialSetup gives the main background a shared
 * global material, and RefreshTheme colours the title, its shadow and the description.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Sirenix.OdinInspector;

public class UIWithdrawConsentPopupVisualManager : UIRefreshableItem
{
    [SerializeField]
    [Required]
    private GameObject holder;
    [SerializeField]
    [Required]
    private Image mainAreaBg;
    [SerializeField]
    [Required]
    private TextMeshProUGUI title;
    [SerializeField]
    [Required]
    private TextMeshProUGUI titleShadow;
    [SerializeField]
    [Required]
    private TextMeshProUGUI descriptionText;
    [SerializeField]
    [Required]
    private UIOrange3DButtonVisuals quitButton;

    public void Init()
    {
        quitButton.Init(null, null, false);
        // Hide runs last, so the popup stays closed until Show is called.
        Hide();
    }

    public void Show()
    {
        holder.SetActive(true);
    }

    public void Hide()
    {
        holder.SetActive(false);
    }

    public override void InitialSetup()
    {
        mainAreaBg.material = MaterialsFactory.Instance.GetGlobalMaterial(GlobalMaterialType.StoryNotePopupBg);
    }

    public override void RefreshTheme(UITheme theme)
    {
        title.color = theme.PopupsTitleTextColor;
        titleShadow.color = theme.PopupsTitleTextShadowColor;
        descriptionText.color = theme.ComebackPopupDescriptionTextsColor;
    }
}
