/*
 * Shows the reset-offer popup. Init sets up the video and no buttons and starts hidden. Show
 * writes the bonus amount into the description and the localization parameter, then opens the
 * holder. Setup and theme refresh give the title and main area their material and text colors.
 */
using UnityEngine;
using UnityEngine.UI;
using Sirenix.OdinInspector;
using TMPro;
using IdleCore;

public class UIResetOfferPopupVisualManager : UIRefreshableItem
{
    [SerializeField]
    [Required]
    private GameObject holder;
    [SerializeField]
    [Required]
    private Image titleBg;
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
    private UIOrange3DButtonVisuals videoButton;
    [SerializeField]
    [Required]
    private UIOrange3DButtonVisuals noButton;
    [SerializeField]
    [Required]
    private I2.Loc.LocalizationParamsManager localizationParamsManager;

    public void Init(ShouldBeButtonActive shouldBeVideoButtonActive)
    {
        // Only the video button gets the readiness predicate; the no button gets none, and both
        // pass false as the third argument.
        videoButton.Init(shouldBeVideoButtonActive, null, false);
        noButton.Init(null, null, false);
        Hide();
    }

    public void Show(Cash bonus)
    {
        // The bonus appears as its value followed by its suffix, both from ValueAsString.
        descriptionText.text = string.Format("Would you like to get\n{0} {1}\nmore engineers?", bonus.ValueAsString().value, bonus.ValueAsString().suffix);
        videoButton.gameObject.SetActive(true);
        holder.SetActive(true);
        // The BONUS_ENGINEERS parameter gets the same value and suffix text, so the localized text
        // shows the amount too.
        localizationParamsManager.SetParameterValue("BONUS_ENGINEERS", string.Format("{0} {1}", bonus.ValueAsString().value, bonus.ValueAsString().suffix), true);

    }

    public void Hide()
    {
        holder.SetActive(false);
    }

    public override void InitialSetup()
    {
        // The title background and the main area share the StoryNotePopupBg global material.
        titleBg.material = MaterialsFactory.Instance.GetGlobalMaterial(GlobalMaterialType.StoryNotePopupBg);
        mainAreaBg.material = MaterialsFactory.Instance.GetGlobalMaterial(GlobalMaterialType.StoryNotePopupBg);
    }

    public override void RefreshTheme(UITheme theme)
    {
        title.color = theme.PopupsTitleTextColor;
        titleShadow.color = theme.PopupsTitleTextShadowColor;
        descriptionText.color = theme.ComebackPopupDescriptionTextsColor;
    }
}
