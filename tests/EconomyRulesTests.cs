/*
 * These tests check the core's economy rules: building upgrade costs, research costs past their
 * list, how many levels cash buys, engineers after a reset, and how timed boosts stretch income
 * time offline and multiply it online. Most tests build a fresh core with CoreTests.NewCore, write
 * state straight into StoredData.CloudData or CoreTests.Data, and then read results through the
 * UIReader. One test starts the whole host through Play.Start instead. Time is moved on by passing
 * a moment after LastIncomeTime to the clock's CalculationChooser.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IdleCore;
using Xunit;

public class EconomyRulesTests
{
    [Fact]
    public void BuildingCostSumsTableRowsAndDoublesTheLastCostPastTheEnd()
    {
        UIReader reader = CoreTests.NewCore().GetUIReader();
        List<BuildingLevelInfo> rows = DBs.BuildingsEconomyDB(0).Buildings[1].EconomyInfo;
        int last = rows.Count - 1;
        double lastCost = rows[last].Cost;

        // At level last - 1, buying two levels costs row last - 1 plus row last, so a building's
        // next price is the row at its current level.
        StoredData.CloudData.BuildingsProgressData[1].Level = last - 1;
        Assert.Equal(rows[last - 1].Cost + lastCost, reader.GetBuildingUpgradeCost(1, 2).Value);

        // A run that crosses the end costs what its levels cost one by one (building 6's first
        // rows do not double).
        double oneByOne = 0;
        for (int level = 2; level < 2 + 25; level++)
        {
            StoredData.CloudData.BuildingsProgressData[6].Level = level;
            oneByOne += reader.GetBuildingUpgradeCost(6).Value;
        }
        StoredData.CloudData.BuildingsProgressData[6].Level = 2;
        Assert.Equal(oneByOne, reader.GetBuildingUpgradeCost(6, 25).Value);

        StoredData.CloudData.BuildingsProgressData[1].Level = last + 1;
        // Level last + 1 lies beyond the table, and its price is twice the final row's cost.
        Assert.Equal(lastCost * 2, reader.GetBuildingUpgradeCost(1).Value);
    }

    /// <summary>
    /// Past its cost list a research costs the world's last listed cost
    /// x (target + type x 10 x (world + 1) + 1) x 15^level.
    /// </summary>
    [Theory]
    [InlineData(0, 2, UpgradeType.BuildingIncomeUpgrade, 3)]
    [InlineData(1, 0, UpgradeType.CashIncomeUpgrade, 21)]
    public void ResearchCostPastItsListIsExtrapolated(int worldID, int targetID, UpgradeType type, int factor)
    {
        CoreBuilder core = CoreTests.NewCore();
        CoreTests.Data.WorldID = worldID;
        List<UpgradeInfo> infos = DBs.UpgradesEconomyDB(worldID, 1, false).UpgradesInfo;
        List<double> costs = infos.First(i => i.TargetID == targetID && i.UpgradeType == type).Costs;
        PlayerDataList<UpgradeProgressData> levels = StoredData.CloudData.UpgradesProgressData;
        // A building income research keeps its progress at the index of its target. The cash
        // research here uses the list's last entry.
        UpgradeProgressData level = type == UpgradeType.BuildingIncomeUpgrade ? levels[targetID] : levels.Last();
        Func<double> nextCost = () => core.GetUIReader().GetNextNotUnlockedUpgrades()
            .Single(u => u.TargetID == targetID && u.Type == type).NextLevelCost.Value;

        // At the last listed index the price is the research's own last cost. One level further,
        // it switches to the world's last listed cost (infos.Last(), not this research's) times
        // the case's factor and 15 to the power of the list length.
        level.UpgradeLevel = costs.Count - 1;
        Assert.Equal(costs.Last(), nextCost());

        level.UpgradeLevel = costs.Count;
        Assert.Equal(infos.Last().Costs.Last() * factor * Math.Pow(15, costs.Count), nextCost());
    }

    /// <summary>
    /// Levels of the world's first building bought in a row while cash stays strictly above each
    /// cost; world 0 always reports one.
    /// </summary>
    [Theory]
    [InlineData(0, 0, 0d, 1)]
    [InlineData(1, 1, 0d, 0)]
    [InlineData(1, 2, 1d, 2)]
    public void AvailableUpgradesCountLevelsCashBuysInARow(int worldID, int levelsPaid, double extraCash, int expected)
    {
        // Play.Start runs the full host in a new data folder, so Play.Reader reads the live
        // manager rather than a separate core.
        Play.Start();
        CoreTests.Data.WorldID = worldID;
        // Cash is the sum of the first levelsPaid costs plus extraCash. In world 1, cash equal to
        // one cost buys nothing, since cash must stay strictly above it. One more than two costs
        // buys both levels.
        CoreTests.Data.Cash = DBs.BuildingsEconomyDB(worldID).Buildings[0].EconomyInfo
            .Take(levelsPaid).Sum(r => r.Cost) + extraCash;

        Assert.Equal(expected, Play.Reader.GetWorldFirstBuildingAvailableUpgradesCount());
    }

    /// <summary>
    /// A session income that reaches the best one takes the gentler formula, a lower one the other.
    /// </summary>
    [Theory]
    [InlineData(3892390136718750d, 0d, 184d)]
    [InlineData(3892390136718750d, 3892390136718750d, 184d)]
    [InlineData(3892390136718750d, 1e16, 106d)]
    public void EngineersAfterResetFollowTheBranchOfTheBestSession(double session, double best, double expected)
    {
        UIReader reader = CoreTests.NewCore().GetUIReader();
        // A best session equal to this one still takes the 184 branch. Only a best above it gives
        // 106.
        CoreTests.Data.SessionIncome = session;
        CoreTests.Data.UserMaxSessionIncome = best;

        Assert.Equal(expected, reader.GetEngineersCountAfterReset());
    }

    /// <summary>
    /// Each boosted second of a 300 s gap adds (multiplier - 1) seconds of income time; a boost that
    /// outlasts the gap keeps the rest. The wheel boosts x2, the speed-up here x3.
    /// </summary>
    [Theory]
    [InlineData(100d, 0d, 400d, 0d)]
    [InlineData(500d, 0d, 600d, 200d)]
    [InlineData(100d, 50d, 500d, 0d)]
    public void ActiveBoostsAddIncomeTimeToAnOfflineGap(double wheelLeft, double speedUpLeft, double incomeSeconds, double wheelLeftAfter)
    {
        CoreBuilder core = CoreTests.NewCore();
        UIReader reader = core.GetUIReader();
        UIWriter writer = core.GetUIWriter();
        DateTime start = CoreTests.Data.LastIncomeTime;
        // One level of building 0 is bought so it earns. Income then arrives per whole cycle of
        // GetBuildingIncomeTime.
        writer.TryUpgradeBuilding(0);
        Cash income = reader.GetBuildingIncome(0);
        double cycle = reader.GetBuildingIncomeTime(0, 1);
        writer.SetFortuneWheelMultiplier(2);
        writer.SetFortuneWheelBonusTimeLeft(wheelLeft);
        CoreTests.Data.TemporaryBoostsData[1].Multiplier = 3;
        if (speedUpLeft > 0)
        {
            writer.SetSpeedUpBonusTimeLeft(speedUpLeft);
        }

        // Over a 300 s gap, a 100 s x2 wheel adds 100 s, giving 400. A 500 s wheel adds 300 s,
        // giving 600, and keeps 200. A 100 s wheel plus a 50 s x3 speed-up adds 100 + 100, giving
        // 500.
        CoreTests.Clock(core).CalculationChooser(start.AddSeconds(300));

        Assert.Equal(income * Math.Floor(incomeSeconds / cycle), reader.GetCurrentCash());
        Assert.Equal(wheelLeftAfter, reader.GetFortuneWheelBonusTimeLeft());
        Assert.Equal(wheelLeftAfter > 0, reader.IsFortuneWheelBonusActive());
        // The speed-up ends at zero in every case, since 50 s is shorter than the gap.
        Assert.Equal(0d, reader.GetSpeedUpBonusTimeLeft());
    }

    [Fact]
    public void OnlineBoostMultipliesThePaidIncomeUntilItRunsOut()
    {
        CoreBuilder core = CoreTests.NewCore();
        UIReader reader = core.GetUIReader();
        UIWriter writer = core.GetUIWriter();
        DateTime start = CoreTests.Data.LastIncomeTime;
        writer.TryUpgradeBuilding(0);
        Cash income = reader.GetBuildingIncome(0);
        Cash perSecond = reader.GetTotalIncomes();
        // Progress is set 0.2 s short of a full cycle, so the 0.5 s step below completes one cycle
        // while the x2 wheel is still running. The payout is doubled and 0.3 s of boost remains.
        writer.SetBuildingIncomeProgress(0, reader.GetBuildingIncomeTime(0, 1) - 0.2);
        writer.SetFortuneWheelMultiplier(2);
        writer.SetFortuneWheelBonusTimeLeft(0.8);

        CoreTests.Clock(core).CalculationChooser(start.AddSeconds(0.5));
        Assert.Equal(income * 2, reader.GetCurrentCash());
        Assert.Equal(perSecond * 2, reader.GetTotalIncomes());
        Assert.Equal(0.3, reader.GetFortuneWheelBonusTimeLeft(), 6);

        // By 1 s the 0.8 s boost has run out, and per-second income falls back to the unboosted
        // value.
        CoreTests.Clock(core).CalculationChooser(start.AddSeconds(1));
        Assert.False(reader.IsFortuneWheelBonusActive());
        Assert.Equal(0d, reader.GetFortuneWheelBonusTimeLeft());
        Assert.Equal(perSecond, reader.GetTotalIncomes());
    }
}
