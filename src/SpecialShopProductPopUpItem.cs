/*
 * Shows the result pop-up for a special product offered with a video. Refresh stores the product,
 * clears the result button's listeners and colors the button. OnVideoEnded then shows either a
 * success message with a CLAIM action or an error with OK. Claiming fires the clock-accelerator
 * event or grants the gems stack. Both exits hide the object and clear PopupManager's active flag.
 * Refresh must come before OnVideoEnded, since it sets the product and clears old listeners.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using IdleCore;

public class SpecialShopProductPopUpItem : MonoBehaviour
{
    [SerializeField]
    private Image popUpImage;
    [SerializeField]
    private Image popUpIcon;
    [SerializeField]
    private ButtonWithPressedState resultButton;
    [SerializeField]
    private Image resultButtonMainBG;
    [SerializeField]
    private Image resultButtonPressedBG;
    [SerializeField]
    private TextMeshProUGUI resultButtonText;
    [SerializeField]
    private TextMeshProUGUI titleText;
    [SerializeField]
    private TextMeshProUGUI messageText;
    [SerializeField]
    private Button ignoreButton;

    private SpecialShopProduct specialProduct;

    public Image PopUpImage
    {
        get { return popUpImage; }
        set { popUpImage = value; }
    }
    public Sprite PopUpIcon
    {
        get { return popUpIcon.sprite; }
        set { popUpIcon.sprite = value; }
    }

    public void Refresh(UIVisualInfo info, SpecialShopProduct specialProduct)
    {
        // Clearing here stops listeners from an earlier showing firing again, because each
        // OnVideoEnded call adds one more.
        resultButton.onClick.RemoveAllListeners();
        this.specialProduct = specialProduct;
        RefreshVisual(info);
    }

    public void OnVideoEnded(bool wasFullyWatched)
    {
        if (wasFullyWatched)
        {
            ShowSuccess();
        }
        else
        {
            ShowError();
        }
    }
    public void OnClaimButtonClicked()
    {
        // Products other than these two grant nothing but still close the pop-up.
        if (specialProduct == SpecialShopProduct.TimeAccelerator)
        {
            IncomeCalculator.OnClockAcceleratorBought.Invoke();
        }
        else if (specialProduct == SpecialShopProduct.GemsStack)
        {
            IdleCoreManager.Instance.UIWriter.ClaimGemsStackProduct();
        }

        DisableObject();
    }

    void RefreshVisual(UIVisualInfo info)
    {
        resultButtonMainBG.material.SetColor("_R", info.UpgradeButtonNormalMainBG);
        resultButtonMainBG.material.SetColor("_B", info.UpgradeButtonNormalSecondBG);
        resultButtonPressedBG.color = info.UpgradeButtonPressedBG;

        resultButtonText.color = info.TextsColor;
    }

    void ShowSuccess()
    {
        // Disabling ignore on success leaves CLAIM as the way out. The error path leaves the
        // ignore button's interactable state unchanged.
        ignoreButton.interactable = false;
        titleText.text = "CONGRATULATIONS!";
        if (specialProduct == SpecialShopProduct.TimeAccelerator)
        {
            messageText.text = "YOU ARE ABOUT TO ACCELERATE YOUR CLOCK!";
        }
        else if (specialProduct == SpecialShopProduct.GemsStack)
        {
            // The gem count shown is the same RV.RV value the shop entry writes into its
            // localization parameters.
            messageText.text = string.Format("YOU HAVE EARN {0} GEMS!", RV.RV.GemsStackPremiumCashAmountToAdd);
        }
        resultButtonText.text = "CLAIM";
        resultButton.onClick.AddListener(() => OnClaimButtonClicked());
    }
    void ShowError()
    {
        titleText.text = "OOOPS!";
        messageText.text = "AN ERROR HAS OCCURED WHILE COLLECTING THE BONUS!";
        resultButtonText.text = "OK";
        // OK only hides the pop-up and grants nothing.
        resultButton.onClick.AddListener(() => DisableObject());
    }

    void DisableObject()
    {
        gameObject.SetActive(false);

        PopupManager.Instance.IsAnyPopUpActive = false;
    }
}
