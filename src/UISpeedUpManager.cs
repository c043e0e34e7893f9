/*
 * Decides when the timed income speed-up button appears and whether its boost is running. Three
 * timestamps are cached from device data: install, last collection and last display. Update checks
 * them in minutes against tuning values each frame. Once the speed-up tutorial or the whole
 * tutorial is done, Update tries to show the button, then passes visibility, activity and progress
 * to the visuals. The popup's callback records the collection time, sets the boost duration in the
 * core and signals that incomes changed.
 */
using RV;
using Sirenix.OdinInspector;
using System;
using UnityEngine;

public class UISpeedUpManager : MonoBehaviour
{
    [SerializeField] [Required] private UISpeedUpVisualManager visualManager;
    [SerializeField] [Required] private UISpeedUpPopupManager speedUpPopupManager;

    private bool isTutorialSpeedUp;

    private DateTime installTime;
    private DateTime speedUpCollectedTime;
    private DateTime speedUpDisplayedTime;

    public void Init()
    {
        installTime = DeviceData.InstallTime;
        speedUpCollectedTime = DeviceData.SpeedUpCollectedTime;
        speedUpDisplayedTime = DeviceData.SpeedUpDisplayedTime;

        visualManager.Init();

        speedUpPopupManager.Init(ApplyMultiplier);
    }

    private void Update()
    {
        // While the button is hidden, Update checks whether the display conditions are met once
        // the speed-up tutorial or the whole tutorial is done.
        bool isDisplayed = IsDisplayed();
        if (!isDisplayed)
        {
            if (Tutorial.SpeedUp.IsCompleted || DeviceData.TutorialCompleted)
            {
                TryDisplay();
            }
        }

        isDisplayed = IsDisplayed();
        // Tutorial mode forces the button visible whatever the timing says.
        visualManager.RefreshVisuals(isDisplayed || isTutorialSpeedUp, IsSpeedUpActive(), GetSpeedUpProgress());
    }

    public void OnSpeedUpButton()
    {
        if (!IsSpeedUpActive())
        {
            // The popup offers the free claim before the second world has been seen or during the
            // tutorial, and otherwise needs a video.
            PopupManager.Instance.TryDisplaySpeedUpPopUp(!IdleCoreManager.Instance.UIReader.WasSecondWorldSeen() || isTutorialSpeedUp, GetMultiplier(), GetSpeedUpBonusTimeInSeconds());
        }
    }

    public GameObject GetObjectForTutorial()
    {
        return visualManager.GetObjectForTutorial();
    }

    public GameObject GetClaimForFreeButton()
    {
        return speedUpPopupManager.GetClaimForFreeButton();
    }

    public void ShowFromTutorial()
    {
        Show();
        visualManager.RefreshVisuals(IsDisplayed(), IsSpeedUpActive(), GetSpeedUpProgress());
    }

    private void Show()
    {
        DeviceData.SpeedUpDisplayedTime = CrimsonDate.UtcNow;
        speedUpDisplayedTime = DeviceData.SpeedUpDisplayedTime;
    }

    /// <summary>
    /// Persists the collection time first, so progress restarts from zero and IsDisplayed switches
    /// to the collection branch.
    /// </summary>
    private void ApplyMultiplier()
    {
        DeviceData.SpeedUpCollectedTime = CrimsonDate.UtcNow;
        speedUpCollectedTime = DeviceData.SpeedUpCollectedTime;

        IdleCoreManager.Instance.UIWriter.SetSpeedUpBonusTimeLeft(GetSpeedUpBonusTimeInSeconds());

        IdleCore.CoreEventsUnityImpl.OnTotalIncomesChangedAction();
    }

    private int GetMultiplier()
    {
        return DBs.CommonSettings.SpeedUpMultiplier;
    }

    /// <summary>
    /// Active while progress is in [0, 1). A bonus time of 5 minutes collected 3 minutes ago gives
    /// 0.6, which is active; after 5 minutes progress reaches 1 and the boost ends.
    /// </summary>
    private bool IsSpeedUpActive()
    {
        var progress = GetSpeedUpProgress();
        return progress >= 0f && progress < 1f;
    }

    /// <summary>
    /// Uses whichever event is more recent. After a collection the button stays while the boost
    /// runs; after a display it stays for the show duration. Collected 3 minutes ago and shown 10
    /// minutes ago, with a 5-minute bonus, gives true.
    /// </summary>
    private bool IsDisplayed()
    {
        if (GetTimeFromCollected() < GetTimeFromDisplayed())
        {
            return GetTimeFromCollected() < GetSpeedUpBonusTimeInMinutes();
        }
        else
        {
            return GetTimeFromDisplayed() < DBs.CommonSettings.SpeedUpButtonShowDuration;
        }
    }

    public void TurnOnTutorialMode()
    {
        isTutorialSpeedUp = true;
    }

    public void TurnOffTutorialMode()
    {
        isTutorialSpeedUp = false;
    }

    private float GetSpeedUpProgress()
    {
        return GetTimeFromCollected() / GetSpeedUpBonusTimeInMinutes();
    }

    private float GetTimeFromCollected()
    {
        return (float)(CrimsonDate.UtcNow - speedUpCollectedTime).TotalMinutes;
    }

    private float GetTimeFromDisplayed()
    {
        return (float)(CrimsonDate.UtcNow - speedUpDisplayedTime).TotalMinutes;
    }

    private float GetTimeFromInstall()
    {
        return (float)(CrimsonDate.UtcNow - installTime).TotalMinutes;
    }

    /// <summary>
    /// The button shows only when all three gaps have passed: one since the last collection, one
    /// since the last display plus the show duration, and one since install.
    /// </summary>
    private void TryDisplay()
    {
        if (GetTimeFromCollected() > DBs.CommonSettings.SpeedUpPopUpFrequency
            && GetTimeFromDisplayed() > DBs.CommonSettings.SpeedUpButtonShowDuration + DBs.CommonSettings.SpeedUpPopUpFrequency
            && GetTimeFromInstall() > DBs.CommonSettings.SpeedUpPopUpTimeAfterInstall)
        {
            Show();
        }
    }

    private float GetSpeedUpBonusTimeInMinutes()
    {
        return (float)DBs.CommonSettings.SpeedUpBonusTime;
    }

    /// <summary>
    /// Converts the minute setting to whole seconds, so 2.5 minutes gives 150.
    /// </summary>
    private int GetSpeedUpBonusTimeInSeconds()
    {
        return Mathf.RoundToInt(GetSpeedUpBonusTimeInMinutes() * 60f);
    }
}
