/*
 * Core tests that either build a core directly over a new data folder (NewCore) or start the whole
 * host (Play.Start), and then read and write the stored common variables through Data. Clock
 * reaches into the clock core by reflection to get its income calculator, so a test can run income
 * at chosen times instead of waiting. The save test quits, resets the engine and builds a second
 * core over the same folder to load the saved data.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using IdleCore;
using UnityEngine;
using Xunit;

public class CoreTests
{
    /// <summary>
    /// A core joined as IdleCoreManager joins it, over a new data folder.
    /// </summary>
    internal static CoreBuilder NewCore()
    {
        Play.NewDataFolder();
        // SkipTime is static, so it is set back to zero before each new core.
        DeviceData.SkipTime = 0d;
        return new CoreBuilder(new CoreEventsUnityImpl());
    }

    /// <summary>
    /// The income calculator behind the core's clock, to be run at chosen times.
    /// </summary>
    internal static IncomeCalculatorTimeInvoker Clock(CoreBuilder core)
    {
        ClockTriggerCore clock = core.GetClockTriggerCore();
        // Single requires exactly one non-public instance field of the calculator's type; if there
        // are none or several, it throws.
        FieldInfo field = clock.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
            .Single(f => f.FieldType == typeof(IncomeCalculatorTimeInvoker));
        return (IncomeCalculatorTimeInvoker)field.GetValue(clock);
    }

    internal static CommonVariablesData Data => StoredData.CloudData.CommonVariables;

    [Fact]
    public void BoughtBuildingPaysItsIncomeOnceItsCycleTimeHasPassed()
    {
        CoreBuilder core = NewCore();
        UIReader reader = core.GetUIReader();
        // Income time is measured from the stored last income time, taken before any clock run.
        DateTime start = Data.LastIncomeTime;
        core.GetUIWriter().TryUpgradeBuilding(0);
        Cash income = reader.GetBuildingIncome(0);
        double cycle = reader.GetBuildingIncomeTime(0, 1);

        Assert.Equal(1, reader.GetBuildingLevel(0));
        Assert.Equal(0d, reader.GetCurrentCash().Value);
        // At each half second short of one cycle (0.5, 1.0, …), nothing has been paid yet.
        for (double second = 0.5; second < cycle; second += 0.5)
        {
            Clock(core).CalculationChooser(start.AddSeconds(second));
            Assert.Equal(0d, reader.GetCurrentCash().Value);
        }

        // A quarter second past the cycle pays exactly one income, and the next cycle is 0.25 s
        // along: the normalized progress times the cycle gives 0.25.
        Clock(core).CalculationChooser(start.AddSeconds(cycle + 0.25));
        Assert.Equal(income, reader.GetCurrentCash());
        Assert.Equal(0.25, reader.GetBuildingIncomeNormalizedProgress(0, 1) * cycle, 6);
    }

    [Fact]
    public void OfflineGapPaysWholeCyclesAndKeepsTheRemainder()
    {
        CoreBuilder core = NewCore();
        UIReader reader = core.GetUIReader();
        core.GetUIWriter().TryUpgradeBuilding(0);
        double cycle = reader.GetBuildingIncomeTime(0, 1);
        // The last income time is set 3 cycles plus 1.4 s in the past, as if the game had been
        // closed.
        Data.LastIncomeTime = CrimsonDate.UtcNow.AddSeconds(-(3 * cycle + 1.4));

        core.GetClockTriggerCore().TriggerCore();

        // Only the three whole cycles are paid; the stored progress of building 0 is checked to be
        // 1, while building 1, never bought, stays at 0.
        Assert.Equal(reader.GetBuildingIncome(0) * 3, reader.GetCurrentCash());
        Assert.Equal(1d, StoredData.CloudData.BuildingsProgressData[0].IncomeProgress, 6);
        Assert.Equal(0d, StoredData.CloudData.BuildingsProgressData[1].IncomeProgress);
        // The last income time moves up to the present.
        Assert.True(CrimsonDate.UtcNow - Data.LastIncomeTime < TimeSpan.FromSeconds(1));
    }

    [Fact]
    public void ResearchUpgradeRaisesTheBuildingIncomeByItsBonus()
    {
        CoreBuilder core = NewCore();
        UIReader reader = core.GetUIReader();
        core.GetUIWriter().TryUpgradeBuilding(0);
        Cash income = reader.GetBuildingIncome(0);
        Upgrade research = reader.GetNextNotUnlockedUpgrades()
            .First(u => u.TargetID == 0 && u.Type == UpgradeType.BuildingIncomeUpgrade);
        // Cash is exactly the research price, so the purchase leaves 0.
        Data.Cash = research.NextLevelCost.Value;

        core.GetUIWriter().TryBuyUpgrade(research);

        // Income grows by the factor 1 + UpgradeMultiplier.
        Assert.Equal(income * (1 + DBs.CommonSettings.UpgradeMultiplier), reader.GetBuildingIncome(0));
        Assert.Equal(0d, reader.GetCurrentCash().Value);
        // The next not-yet-unlocked income upgrade for building 0 is now at level 1.
        Assert.Equal(1, reader.GetNextNotUnlockedUpgrades()
            .First(u => u.TargetID == 0 && u.Type == UpgradeType.BuildingIncomeUpgrade).Level);
    }

    [Fact]
    public void NextEraNeedsTheUnlockCostAndMovesToWorldOne()
    {
        Play.Start();
        double unlockCost = DBs.CommonWorldSettings.WorldSettings[0].NextWorldUnlockCost;
        // One below world 0's unlock cost, the world does not change; at the exact cost below, it
        // moves to world 1.
        Data.Cash = unlockCost - 1;
        Play.Writer.TryGoToNextWorld(1);
        Assert.Equal(0, CachedPlayerData.WorldID);

        Data.Cash = unlockCost;
        Play.Writer.TryGoToNextWorld(1);

        Assert.Equal(1, Play.Reader.GetCurrentWorldID());
        Assert.True(Play.Reader.WasSecondWorldSeen());
    }

    [Fact]
    public void ResetGrantsTheEngineersOfTheFormulaAndRestartsWorldZero()
    {
        Play.Start();
        Play.Writer.TryUpgradeBuilding(0);
        Data.WorldID = 1;
        Data.Engineers = 10.5;
        // With these values, the reset is expected to leave 117 engineers in total, starting from
        // the 10.5 already held.
        Data.SessionIncome = 2 * Math.Pow(15, 11);

        Play.Writer.TryResetWorld();

        Assert.Equal(117d, Play.Reader.GetCurrentEngineersCount());
        Assert.Equal(0, Play.Reader.GetCurrentWorldID());
        Assert.Equal(0, Play.Reader.GetBuildingLevel(0));
        Assert.Equal(DBs.CommonSettings.StartCash, Play.Reader.GetCurrentCash().Value);
        Assert.Equal(1, Play.Reader.GetResetNumber());
        // The session income before the reset is kept as the player's maximum.
        Assert.Equal(2 * Math.Pow(15, 11), Data.UserMaxSessionIncome);
    }

    [Fact]
    public void PlayerDataSurviveASaveAndAFreshLoad()
    {
        CoreBuilder core = NewCore();
        core.GetUIWriter().TryUpgradeBuilding(0);
        core.GetUIWriter().SetFortuneWheelMultiplier(3);
        core.GetUIWriter().SetFortuneWheelBonusTimeLeft(90);
        Data.PremiumCash = 7;
        Data.Engineers = 12;
        DateTime lastIncomeTime = Data.LastIncomeTime;

        // Quitting writes PlayerData.json into the data folder; after the engine reset, a new core
        // loads from the same folder.
        Application.Quit();
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "PlayerData.json")));
        EngineLoop.Reset();
        UIReader reader = new CoreBuilder(new CoreEventsUnityImpl()).GetUIReader();

        Assert.Equal(1, reader.GetBuildingLevel(0));
        Assert.Equal(0d, reader.GetCurrentCash().Value);
        Assert.Equal(7, reader.GetCurrentPremiumCash());
        Assert.Equal(12d, reader.GetCurrentEngineersCount());
        Assert.True(reader.IsFortuneWheelBonusActive());
        Assert.Equal(3, reader.GetFortuneWheelMultiplier());
        Assert.Equal(90d, reader.GetFortuneWheelBonusTimeLeft());
        // The last income time comes back unchanged.
        Assert.Equal(lastIncomeTime, Data.LastIncomeTime);
    }

    /// <summary>
    /// A stored building list shorter than the game's keeps its entries and gets the missing ones
    /// after them, so every position holds the building of that ID.
    /// </summary>
    [Fact]
    public void ShortStoredBuildingListIsCompletedAfterItsEntries()
    {
        Play.NewDataFolder();
        PlayerDataList<BuildingProgressData> buildings = StoredData.CloudData.BuildingsProgressData;
        for (int i = 0; i < 5; i++)
        {
            // Five stored entries, each with a level equal to its ID, stand in for a list shorter
            // than the game's.
            buildings.Add(new BuildingProgressData { ID = i, Level = i });
        }

        new CoreBuilder(new CoreEventsUnityImpl());

        // After building the core, the IDs run from 0 to BuildingsAmount - 1 in order, and the
        // stored entries keep their levels.
        Assert.Equal(Enumerable.Range(0, DBs.CommonSettings.BuildingsAmount), buildings.Select(b => b.ID));
        Assert.Equal(4, buildings[4].Level);
    }
}
