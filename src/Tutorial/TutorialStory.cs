namespace Tutorial
{
    /// <summary>
    /// The texts the overlay shows, one localisation term each.
    /// </summary>
    public enum TutorialStory
    {
        BuyBuilding,
        BuyBuildingUpgrade,
        OpenResearchesTab,
        BuyResearch,
        OpenShopTab,
        ClaimDailyGift,
        OpenFortuneWheelTab,
        SpinFortuneWheel,
        OpenResetScreen,
        ResetDesc,
        OpenBuildings,
        OpenSpeedUpPopup,
        UseSpeedUp,
        AdvanceToNextEra,
        Ending
    }
}
