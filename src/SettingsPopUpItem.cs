/*
 * Drives the settings pop-up. Init colors the buttons from a UIVisualInfo and fills in the income
 * line. A static event keeps that line current for as long as the object exists. Update rewrites
 * the session-earnings line every frame. The ignore button hides the object and clears the
 * PopupManager active-popup flag.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using IdleCore;

public class SettingsPopUpItem : MonoBehaviour
{
    [SerializeField]
    private Image popUpImage;
    [SerializeField]
    private TextMeshProUGUI coinsIncomeText;
    [SerializeField]
    private TextMeshProUGUI coinsGenerated;
    [SerializeField]
    private Image coinsImage;
    [SerializeField]
    private Image exitButtonNormalBG;
    [SerializeField]
    private Image exitButtonPressedBG;
    [SerializeField]
    private SettingsRateButtonController rateButtonController;
    [SerializeField]
    private SettingsMusicButtonController musicButtonController;
    [SerializeField]
    private SettingsSoundsButtonController soundsButtonController;

    public Image PopUpImage
    {
        get { return popUpImage; }
        set { popUpImage = value; }
    }

    public void OnIgnoreButtonClick()
    {
        DisableObject();
    }

    public void Init(UIVisualInfo info)
    {
        RefreshVisual(info);
    }
    private void Awake()
    {
        // Subscribed in Awake rather than OnEnable, so the income text keeps updating while the
        // pop-up is deactivated. OnDestroy removes the handler so the static event keeps no
        // reference to a destroyed object.
        CoreEventsUnityImpl.OnTotalIncomesChangedAction += RefreshStats;
    }
    private void OnDestroy()
    {
        CoreEventsUnityImpl.OnTotalIncomesChangedAction -= RefreshStats;
    }
	void RefreshStats()
    {
        // ValueAsString splits the total into a number part and a suffix. The coin sprite is
        // picked by the current world index in UIVisualInfos.
        var valueAsString = IdleCoreManager.Instance.UIReader.GetTotalIncomes(true).ValueAsString();
        coinsIncomeText.text = string.Format("YOU ARE GENERATING: {0} {1} {2}/s", valueAsString.value, valueAsString.suffix, DBs.CommonSettings.StatsCoinTemplate);
        coinsImage.sprite = DBs.UIVisuals.UIVisualInfos[CachedPlayerData.WorldID].SettingsCashImage;
    }
    void RefreshVisual(UIVisualInfo info)
    {
        RefreshStats();

        rateButtonController.RefreshVisual(info);
        musicButtonController.Init(info);
        soundsButtonController.Init(info);

        // The normal background's two colors go through its material's "_R" and "_B" properties,
        // while the pressed background uses the plain Image color.
        exitButtonNormalBG.material.SetColor("_R", info.SettingsExitButtonNormalMainBG);
        exitButtonNormalBG.material.SetColor("_B", info.SettingsExitButtonNormalSecondBG);
        exitButtonPressedBG.color = info.SettingsExitButtonPressedBG;
    }

    void Update()
    {
        // Runs every frame, and ValueAsString is called twice per frame, once for the value and
        // once for the suffix.
        var sessionIncome = IdleCoreManager.Instance.UIReader.GetCurrentSessionIncome();
        coinsGenerated.text = string.Format("YOU HAVE GENERATED: {0} {1} {2}",
            sessionIncome.ValueAsString().value,
            sessionIncome.ValueAsString().suffix,
            DBs.CommonSettings.StatsCoinTemplate);
    }

    void DisableObject()
    {
        gameObject.SetActive(false);
        // Clearing this flag tells PopupManager that no pop-up is open.
        PopupManager.Instance.IsAnyPopUpActive = false;
    }
}
