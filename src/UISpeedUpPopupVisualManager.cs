/*
 * Draws the speed-up popup. Init sets up the three buttons, wiring only the video button to a
 * readiness check, and starts hidden. Show writes the multiplier and duration into the description
 * and shows either the free button or the video button. Hiding deactivates the holder.
 * InitialSetup gives both backgrounds the same popup material.
 */
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UISpeedUpPopupVisualManager : UIRefreshableItem
{
    [SerializeField] [Required] private GameObject holder;
    [SerializeField] [Required] private TextMeshProUGUI descriptionText;
    [SerializeField] [Required] private UIOrange3DButtonVisuals videoButton;
    [SerializeField] [Required] private UIOrange3DButtonVisuals freeButton;
    [SerializeField] [Required] private UIOrange3DButtonVisuals noButton;

    [SerializeField] [Required] private Image titleBg;
    [SerializeField] [Required] private Image contentBg;

    public void Init(ShouldBeButtonActive shouldBeVideoButtonActive)
    {
        videoButton.Init(shouldBeVideoButtonActive);
        freeButton.Init();
        noButton.Init();

        // Starts hidden, so the popup appears only once Show is called.
        Hide();
    }

    public void Show(bool isFree, int multiplier, int seconds)
    {
        // With multiplier 2 and 60 seconds, this reads "Get x2 <sprite=0 > income boost for 60
        // seconds!", where the tag is rendered as an inline sprite.
        descriptionText.text = string.Format("Get x{0} <sprite=0 > income boost for {1} seconds!", multiplier, seconds);
        // Exactly one of the video and free buttons is visible, chosen by isFree.
        videoButton.gameObject.SetActive(!isFree);
        freeButton.gameObject.SetActive(isFree);

        holder.SetActive(true);
    }

    public void Hide()
    {
        holder.SetActive(false);
    }

    public GameObject GetClaimForFreeButton()
    {
        return freeButton.gameObject;
    }

    public override void InitialSetup()
    {
        titleBg.material = MaterialsFactory.Instance.GetGlobalMaterial(GlobalMaterialType.StoryNotePopupBg);
        contentBg.material = MaterialsFactory.Instance.GetGlobalMaterial(GlobalMaterialType.StoryNotePopupBg);
    }

    public override void RefreshTheme(UITheme theme)
    {
    }
}
