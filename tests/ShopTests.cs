/*
 * Checks the shop: the daily gift and its wait, the gems stack and clock accelerator paid by a
 * watched video, and the gem-priced time skipper, pocket booster and extra engineers. It also
 * checks refusal with too few gems and in-app packs bought through StandInStore. Gems are set by
 * writing StoredData.CloudData.CommonVariables.PremiumCash, followed by one frame. Run holds the
 * shared timing steps: Tick waits real time and then runs a frame, and AssertPays turns a cash
 * change into income cycles of the first building to compare with a number of seconds.
 */
using System;
using System.Threading;
using IdleCore;
using UnityEngine.Purchasing;
using Xunit;

public class ShopTests
{
    [Fact]
    public void DailyGiftGivesGemsThenWaitsADay()
    {
        string folder = Play.StartWithoutTutorial();
        Play.Tap("ShopTab");
        Play.Tap("DailyGiftButton");
        Play.Frames(1);

        Assert.Equal(RV.RV.GemsStackPremiumCashAmountToAdd, Play.Reader.GetCurrentPremiumCash());
        Assert.False(Play.CanTap("DailyGiftButton"));
        // Just after the claim, the text shows 23 whole hours left.
        Assert.Contains(TermManager.DailyGiftNope + " HOURS=23", Play.Show());

        Play.Quit();
        // The last gift time is set so 60 seconds of the wait remain, and the button is still off.
        // Below, it is set one second past the wait, and the button is on. PlayerPrefs.Save runs
        // each time so the start reads the new time.
        DeviceData.LastDailyGiftTime = DateTime.UtcNow.AddSeconds(60 - DBs.ShopPrices.DailyGiftSecondsBetween);
        UnityEngine.PlayerPrefs.Save();
        Play.Start(folder);
        Play.Tap("ShopTab");
        Assert.False(Play.CanTap("DailyGiftButton"));

        Play.Quit();
        DeviceData.LastDailyGiftTime = DateTime.UtcNow.AddSeconds(-1 - DBs.ShopPrices.DailyGiftSecondsBetween);
        UnityEngine.PlayerPrefs.Save();
        Play.Start(folder);
        Play.Tap("ShopTab");
        Assert.True(Play.CanTap("DailyGiftButton"));
        Assert.Contains(TermManager.DailyGiftAvailable, Play.Show());
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void GemsStackGivesGemsOnlyForAWatchedVideo(bool watched)
    {
        Play.StartWithoutTutorial();
        Play.Tap("ShopTab");
        CrimsonPlugins.AdAdapter.Instance.NextVideoWatched = watched;
        Play.Tap("GemsStackButton");

        Assert.Equal(watched ? RV.RV.GemsStackPremiumCashAmountToAdd : 0, Play.Reader.GetCurrentPremiumCash());
        // Whether or not the video was watched, the button stays tappable.
        Assert.True(Play.CanTap("GemsStackButton"));
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void ClockAcceleratorPaysItsMinutesOnlyForAWatchedVideo(bool watched)
    {
        Play.StartWithoutTutorial();
        Play.Tap("BuyButton");
        Play.Tap("ShopTab");
        CrimsonPlugins.AdAdapter.Instance.NextVideoWatched = watched;

        // An unwatched video expects 0 seconds, which the −1 to +2 cycle range still allows for
        // the tick's own income.
        Run.AssertPays(watched ? RV.RV.ClockAcceleratorMinutesToSkip * 60 : 0, () => Play.Tap("ClockAcceleratorButton"));
    }

    [Fact]
    public void TimeSkipperWithEnoughGemsPaysItsDaysOfIncome()
    {
        Play.StartWithoutTutorial();
        Play.Tap("BuyButton");
        Play.Tap("ShopTab");
        // The gems are set to exactly the price, so none are left after the purchase.
        StoredData.CloudData.CommonVariables.PremiumCash = RV.RV.PremiumProductCost(PremiumShopProduct.TimeSkipper);
        Play.Frames(1);

        Run.AssertPays(RV.RV.TimeSkipperDaysToSkip * 86400, () => Play.Tap("BuyTimeSkipperButton"));
        Assert.Equal(0, Play.Reader.GetCurrentPremiumCash());
    }

    [Fact]
    public void PocketBoosterRaisesItsLevelAndShownBoost()
    {
        Play.StartWithoutTutorial();
        Play.Writer.TryUpgradeBuilding(0);
        double income = Play.Reader.GetBuildingIncome(0).Value;
        Play.Tap("ShopTab");
        // One gem over the price leaves 1 after the purchase. The booster doubles the first
        // building's income, and its button turns off after one buy.
        StoredData.CloudData.CommonVariables.PremiumCash = RV.RV.PremiumProductCost(PremiumShopProduct.PocketBooster) + 1;
        Play.Frames(1);
        Play.Tap("BuyPocketBoosterButton");

        Assert.Equal(1, Play.Reader.GetPocketBoosterLevel());
        Assert.Equal(income * 2, Play.Reader.GetBuildingIncome(0).Value);
        Assert.Equal(1, Play.Reader.GetCurrentPremiumCash());
        Assert.Contains("BOOSTER_BOOST=4", Play.Show());
        Assert.False(Play.CanTap("BuyPocketBoosterButton"));
    }

    [Fact]
    public void ExtraEngineersGrantWhatAResetWouldGive()
    {
        Play.StartWithoutTutorial();
        Play.Tap("BuyButton");
        // Twenty-four units of skipped time and a tick earn enough for a reset to give engineers,
        // and the product must grant that same count.
        DebugMethods.SkipTime(24);
        Run.Tick();
        double engineers = Play.Reader.GetEngineersCountAfterReset();
        Assert.True(engineers > 0);
        Play.Tap("ShopTab");
        StoredData.CloudData.CommonVariables.PremiumCash = RV.RV.PremiumProductCost(PremiumShopProduct.ExtraEngineers);
        Play.Frames(1);
        Play.Tap("BuyExtraEngineersButton");

        Assert.Equal(engineers, Play.Reader.GetCurrentEngineersCount());
        Assert.Equal(0, Play.Reader.GetCurrentPremiumCash());
    }

    /// <summary>One gem short of each product: its button stays inactive and the core refuses it.</summary>
    [Theory]
    [InlineData("BuyPocketBoosterButton", PremiumShopProduct.PocketBooster)]
    [InlineData("BuyExtraEngineersButton", PremiumShopProduct.ExtraEngineers)]
    [InlineData("BuyTimeSkipperButton", PremiumShopProduct.TimeSkipper)]
    public void PremiumProductWithTooFewGemsIsNotSold(string button, PremiumShopProduct product)
    {
        Play.StartWithoutTutorial();
        Play.Tap("ShopTab");
        // One gem short, both the button and a direct writer call are refused. The booster level
        // check only has meaning for the booster row.
        int gems = RV.RV.PremiumProductCost(product) - 1;
        StoredData.CloudData.CommonVariables.PremiumCash = gems;
        Play.Frames(1);

        Assert.False(Play.CanTap(button));
        Play.Writer.TryBuyPremiumProduct(product);
        Assert.Equal(gems, Play.Reader.GetCurrentPremiumCash());
        Assert.Equal(0, Play.Reader.GetPocketBoosterLevel());
    }

    [Fact]
    public void UnpaidInAppPackShowsFailureAndGivesNoGems()
    {
        Play.StartWithoutTutorial();
        Play.Tap("ShopTab");
        // Nothing is marked paid, so the store fails the purchase.
        Play.Tap("BuyWalletButton");

        Assert.Equal(0, Play.Reader.GetCurrentPremiumCash());
        Assert.Contains("ShopPopupTitle: " + TermManager.PurchaseFailedTitle, Play.Show());
        Assert.DoesNotContain("ShopPopupText2", Play.Show());
        Play.Tap("ShopPopupClose");
        Assert.False(Play.CanTap("ShopPopupClose"));
        Assert.False(PopupManager.Instance.IsAnyPopUpActive);
    }

    [Theory]
    [InlineData("BuyWalletButton", InAppProduct.Wallet, "Shop/wallet")]
    [InlineData("BuyBackpackButton", InAppProduct.Backpack, "Shop/backpack")]
    [InlineData("BuyTreasureButton", InAppProduct.TreasureChest, "Shop/treasure_chest")]
    public void PaidInAppPackGrantsItsGemsAndNamesThePack(string button, InAppProduct product, string packTerm)
    {
        Play.StartWithoutTutorial();
        Play.Tap("ShopTab");
        // The product's store ID is marked paid, so the purchase succeeds, and BoughtInApps must
        // then hold this product alone.
        StandInStore.MarkPaid(DBs.InAppDB.GetProductID(product));
        Play.Tap(button);

        Assert.Equal(RV.RV.PremiumCashAmountToAdd(product), Play.Reader.GetCurrentPremiumCash());
        Assert.Equal(new[] { product }, StoredData.CloudData.BoughtInApps);
        Assert.Contains("ShopPopupTitle: " + TermManager.PurchaseSuccessTitle, Play.Show());
        Assert.Contains("ShopPopupText2: " + packTerm, Play.Show());
    }
}

/// <summary>
/// Shared steps of the tests.
/// </summary>
internal static class Run
{
    /// <summary>
    /// A frame after enough real time for the core's income tick.
    /// </summary>
    public static void Tick()
    {
        Thread.Sleep(60);
        Play.Frames(1);
    }

    /// <summary>
    /// The action and the next tick pay the given seconds of income (only the first building is owned, at level 1).
    /// </summary>
    public static void AssertPays(double seconds, Action action)
    {
        double before = Play.Reader.GetCurrentCash().Value;
        action();
        Tick();
        // Cycles are the cash gained divided by the first building's income per cycle. The
        // expected count is seconds divided by that building's level-1 time. With 21600 seconds
        // and a 2-second time, 10800 cycles are expected, and 10799 to 10802 passes.
        double cycles = (Play.Reader.GetCurrentCash().Value - before) / Play.Reader.GetBuildingIncome(0).Value;
        double expected = seconds / Play.Reader.GetBuildingIncomeTime(0, 1);
        // The range allows one cycle fewer and two more, for income earned in real time around the
        // action and the tick.
        Assert.InRange(cycles, expected - 1, expected + 2);
    }
}
