using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The popup items no scene holds any more, built as the host builds a scene object and driven through their handlers.
/// </summary>
public class LegacyPopupTests
{
    [Fact]
    public void SettingsPopUpShowsIncomeSwitchesMusicAndClosesOnIgnore()
    {
        Play.StartWithoutTutorial();
        Play.Tap("BuyButton");
        DeviceData.Music = false;
        GameObject popup = Popup("LegacySettings");
        TextMeshProUGUI income = SceneKit.Text("Income", popup);
        TextMeshProUGUI generated = SceneKit.Text("Generated", popup);
        SettingsPopUpItem item = SceneKit.Add<SettingsPopUpItem>(popup,
            "coinsIncomeText", income,
            "coinsGenerated", generated,
            "coinsImage", SceneKit.Image("Coins", popup),
            "exitButtonNormalBG", SceneKit.Image("ExitNormal", popup),
            "exitButtonPressedBG", SceneKit.Image("ExitPressed", popup),
            "rateButtonController", SceneKit.Add<SettingsRateButtonController>(SceneKit.Node("Rate", popup),
                "buttonMainBG", SceneKit.Image("RateMain", popup),
                "buttonSecondBG", SceneKit.Image("RateSecond", popup),
                "rateButtonText", SceneKit.Text("RateText", popup)),
            "musicButtonController", Switch<SettingsMusicButtonController>("LegacyMusic", popup),
            "soundsButtonController", Switch<SettingsSoundsButtonController>("LegacySounds", popup));
        popup.SetActive(true);

        item.Init(DBs.UIVisuals.UIVisualInfos[0]);
        Play.Frames(1);

        var perSecond = Play.Reader.GetTotalIncomes(true).ValueAsString();
        Assert.StartsWith($"YOU ARE GENERATING: {perSecond.value} {perSecond.suffix} ", income.text);
        Assert.StartsWith("YOU HAVE GENERATED: ", generated.text);
        Assert.Contains("LegacyMusicState: OFF", Play.Show());
        Assert.Contains("LegacySoundsState: ON", Play.Show());

        Play.Tap("LegacyMusicSwitch");
        Assert.True(DeviceData.Music);
        Assert.Contains("LegacyMusicState: ON", Play.Show());

        PopupManager.Instance.IsAnyPopUpActive = true;
        item.OnIgnoreButtonClick();
        Assert.False(popup.activeSelf);
        Assert.False(PopupManager.Instance.IsAnyPopUpActive);

        StoredData.CloudData.CommonVariables.PremiumCash = RV.RV.PremiumProductCost(PremiumShopProduct.PocketBooster);
        Play.Writer.TryBuyPremiumProduct(PremiumShopProduct.PocketBooster);
        perSecond = Play.Reader.GetTotalIncomes(true).ValueAsString();
        Assert.StartsWith($"YOU ARE GENERATING: {perSecond.value} {perSecond.suffix} ", income.text);
    }

    [Fact]
    public void PremiumProductBoughtPopUpNamesTheProductAndClaimBuysIt()
    {
        Play.StartWithoutTutorial();
        StoredData.CloudData.CommonVariables.PremiumCash = RV.RV.PremiumProductCost(PremiumShopProduct.PocketBooster);
        GameObject popup = Popup("LegacyPremium");
        TextMeshProUGUI message = SceneKit.Text("Message", popup);
        PremiumProductBoughtPopUpItem item = SceneKit.Add<PremiumProductBoughtPopUpItem>(popup,
            "resultButtonMainBG", SceneKit.Image("Main", popup),
            "resultButtonPressedBG", SceneKit.Image("Pressed", popup),
            "resultButtonText", SceneKit.Text("Result", popup),
            "messageText", message);
        popup.SetActive(true);

        item.Refresh(DBs.UIVisuals.UIVisualInfos[0], PremiumShopProduct.PocketBooster);
        Assert.Contains("\nPocketBooster\n", message.text);

        PopupManager.Instance.IsAnyPopUpActive = true;
        item.OnClaimButtonClicked();
        Assert.Equal(1, Play.Reader.GetPocketBoosterLevel());
        Assert.Equal(0, Play.Reader.GetCurrentPremiumCash());
        Assert.False(popup.activeSelf);
        Assert.False(PopupManager.Instance.IsAnyPopUpActive);
    }

    /// <summary>A watched video turns the result button into the claim, a skipped one into a plain close.</summary>
    [Theory]
    [InlineData(true, "CONGRATULATIONS!")]
    [InlineData(false, "OOOPS!")]
    public void SpecialShopProductPopUpClaimsGemsOnlyAfterAWatchedVideo(bool watched, string title)
    {
        Play.StartWithoutTutorial();
        SpecialShopProductPopUpItem item = Special(SpecialShopProduct.GemsStack, watched);
        Assert.Equal(title, Child<TextMeshProUGUI>(item, "Title").text);
        Assert.Equal(!watched, Child<Button>(item, "LegacyIgnore").interactable);

        PopupManager.Instance.IsAnyPopUpActive = true;
        Play.Tap("LegacyResult");
        Assert.Equal(watched ? RV.RV.GemsStackPremiumCashAmountToAdd : 0, Play.Reader.GetCurrentPremiumCash());
        Assert.False(item.gameObject.activeSelf);
        Assert.False(PopupManager.Instance.IsAnyPopUpActive);
    }

    [Fact]
    public void SpecialShopProductPopUpClaimAcceleratesTheClock()
    {
        Play.StartWithoutTutorial();
        Play.Tap("BuyButton");
        SpecialShopProductPopUpItem item = Special(SpecialShopProduct.TimeAccelerator, true);
        Assert.Equal("YOU ARE ABOUT TO ACCELERATE YOUR CLOCK!", Child<TextMeshProUGUI>(item, "Message").text);

        Run.AssertPays(RV.RV.ClockAcceleratorMinutesToSkip * 60, () => Play.Tap("LegacyResult"));
    }

    /// <summary>
    /// The special product popup, shown for the product after the video ended.
    /// </summary>
    private static SpecialShopProductPopUpItem Special(SpecialShopProduct product, bool watched)
    {
        GameObject popup = Popup("LegacySpecial");
        SpecialShopProductPopUpItem item = SceneKit.Add<SpecialShopProductPopUpItem>(popup,
            "resultButton", SceneKit.Add<ButtonWithPressedState>(SceneKit.Node("LegacyResult", popup)),
            "resultButtonMainBG", SceneKit.Image("Main", popup),
            "resultButtonPressedBG", SceneKit.Image("Pressed", popup),
            "resultButtonText", SceneKit.Text("ResultText", popup),
            "titleText", SceneKit.Text("Title", popup),
            "messageText", SceneKit.Text("Message", popup),
            "ignoreButton", SceneKit.Button("LegacyIgnore", popup));
        popup.SetActive(true);
        item.Refresh(DBs.UIVisuals.UIVisualInfos[0], product);
        item.OnVideoEnded(watched);
        return item;
    }

    private static T Child<T>(Component item, string name) where T : Component
    {
        return System.Array.Find(item.GetComponentsInChildren<T>(true), child => child.gameObject.name == name);
    }

    private static GameObject Popup(string name)
    {
        return SceneKit.Node(name, (Transform)null, false);
    }

    /// <summary>
    /// A music or sounds switch: its handle is a DraggableButton, its state a text.
    /// </summary>
    private static T Switch<T>(string name, GameObject parent) where T : Component
    {
        GameObject node = SceneKit.Node(name, parent);
        SceneKit.Add<DraggableButton>(SceneKit.Button(name + "Switch", node).gameObject);
        return SceneKit.Add<T>(node,
            "mainBG", SceneKit.Image(name + "Main", node),
            "secondBG", SceneKit.Image(name + "Second", node),
            "mainBGOffset", 40f,
            "normalIcon", SceneKit.Image(name + "Normal", node),
            "mutedIcon", SceneKit.Image(name + "Muted", node),
            "iconOffset", 10f,
            "stateText", SceneKit.Text(name + "State", node));
    }
}
