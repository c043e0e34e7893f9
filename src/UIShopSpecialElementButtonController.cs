/*
 * Runs the free shop buttons: the daily gift and the ad-funded gems stack. The daily gift is
 * active once the configured interval has passed since the last claim time, which is cached from
 * device data. Checking that state also updates the countdown hours and minutes and the
 * description term. Claiming the gift stores the current time and grants the gems stack; the gems
 * button needs a ready rewarded video and grants only after a rewarded watch.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using RV;
using CrimsonPlugins;
using IdleCore;
using I2.Loc;
using Sirenix.OdinInspector;

public class UIShopSpecialElementButtonController : MonoBehaviour
{
    [SerializeField] [Required] private UIOrange3DButtonVisuals uI3DButtonVisuals;
    [SerializeField] [Required] private LocalizationParamsManager dailyGiftTimeParams;
    [SerializeField] [Required] private Localize dailyGiftDescLocalize;


    private Material activeButtonMaterial;
    private Material inactiveButtonMaterial;
    private ShopItemType shopItemType;

    private DateTime cachedLastDailyGiftTime;

    public void Init(ShopItemType shopItemType)
    {
        this.shopItemType = shopItemType;
        // Holding the claim time in a field avoids reading device data on every activity check.
        cachedLastDailyGiftTime = DeviceData.LastDailyGiftTime;

        uI3DButtonVisuals.Init(ShouldBeButtonActive, RefreshStuffWhenButtonStateChanged);
    }

    public void OnBuyButtonClicked()
    {
        if (shopItemType == ShopItemType.DailyGift)
        {
            // Stores the claim time before granting, so the next activity check already sees the
            // new timestamp.
            DeviceData.LastDailyGiftTime = CrimsonDate.UtcNow;
            cachedLastDailyGiftTime = DeviceData.LastDailyGiftTime;
            IdleCoreManager.Instance.UIWriter.ClaimGemsStackProduct();
        }
        else if (shopItemType == ShopItemType.GemsStack)
            AdAdapter.Instance.ShowRewardedVideo(OnGemsVideoWatched);
    }

    private void OnGemsVideoWatched(bool shouldReward)
    {
        if (shouldReward)
        {
            IdleCoreManager.Instance.UIWriter.ClaimGemsStackProduct();
        }
    }

    private bool ShouldBeButtonActive()
    {
        if (shopItemType == ShopItemType.DailyGift)
        {
            return IsDailyGiftActive();
        }
        else if (shopItemType == ShopItemType.GemsStack)
            return AdAdapter.Instance.IsRewardedVideoReady();
        else
            Debug.LogError("Bad State");

        return false;
    }

    public void RefreshStuffWhenButtonStateChanged(bool active, UITheme theme)
    {
    }

    public bool IsDailyGiftActive()
    {
        // Sets the remaining time as last claim plus interval minus now. With an interval of 86400
        // seconds and a claim 20 hours ago, this shows 4 hours 0 minutes. After expiry, both
        // components turn negative.
        var timeDelta = cachedLastDailyGiftTime.AddSeconds(DBs.ShopPrices.DailyGiftSecondsBetween) - CrimsonDate.UtcNow;
        dailyGiftTimeParams.SetParameterValue("HOURS", timeDelta.Hours.ToString(), true);
        dailyGiftTimeParams.SetParameterValue("MINUTES", timeDelta.Minutes.ToString(), true);

        // The comparison is strict, so at the exact expiry moment the gift is still unavailable.
        var isAvailable = CrimsonDate.UtcNow > cachedLastDailyGiftTime.AddSeconds(DBs.ShopPrices.DailyGiftSecondsBetween);

        if (isAvailable)
        {
            dailyGiftDescLocalize.SetTerm(TermManager.DailyGiftAvailable);
        }
        else
        {
            dailyGiftDescLocalize.SetTerm(TermManager.DailyGiftNope);
        }

        return isAvailable;
    }
}
