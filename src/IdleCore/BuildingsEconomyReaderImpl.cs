using System;

namespace IdleCore
{
    /// <summary>
    /// Applies the player's progress to the economy tables: speed boost levels shorten the cycle,
    /// upgrades, engineers, the pocket booster and active temporary boosts raise the income.
    /// </summary>
    class BuildingsEconomyReaderImpl :
        BuildingsEconomyReader
    {
        private EconomyDefinitions economyDefinitions;
        private CurrentCycleProgressReader currentCycleProgressReader;

        public BuildingsEconomyReaderImpl(
            EconomyDefinitions economyDefinitions,
            CurrentCycleProgressReader currentCycleProgressReader)
        {
            this.economyDefinitions = economyDefinitions;
            this.currentCycleProgressReader = currentCycleProgressReader;
        }

        public int GetBuildingAvailableUpgradesCount(int buildingID)
        {
            return economyDefinitions.GetBuildingAvailableUpgradesCount(buildingID);
        }

        /// <summary>
        /// The table income of the current level, times (1 + upgrade levels x UpgradeMultiplier),
        /// times (1 + engineers x BonusPerEngineer), times 2 per pocket booster level and, with
        /// boosts, times the multiplier of each active temporary boost.
        /// </summary>
        public Cash GetBuildingIncome(int buildingID, bool withBoosts)
        {
            int level = currentCycleProgressReader.GetBuildingLevel(buildingID);
            Cash income = economyDefinitions.GetBuildingIncome(buildingID, level);

            int upgradesLevel = currentCycleProgressReader.GetUpgradeLevel(buildingID, UpgradeType.BuildingIncomeUpgrade)
                + currentCycleProgressReader.GetUpgradeLevel(buildingID, UpgradeType.CashIncomeUpgrade);
            income = income * (1 + upgradesLevel * DBs.CommonSettings.UpgradeMultiplier);
            income = income * (1 + currentCycleProgressReader.GetCurrentEngineersCount() * DBs.CommonSettings.BonusPerEngineer);
            income = income * Math.Pow(2, currentCycleProgressReader.GetPocketBoosterLevel());

            if (withBoosts)
            {
                for (int i = 0; i < CoreConstants.TEMPORARY_BOOSTS_COUNT; i++)
                {
                    if (currentCycleProgressReader.IsTemporaryBonusActive(i))
                    {
                        income = income * currentCycleProgressReader.GetTemporaryBonusMultiplier(i);
                    }
                }
            }

            return income;
        }

        public double GetBuildingIncomeNormalizedProgress(int buildingID, int buildingLevel)
        {
            return currentCycleProgressReader.GetBuildingIncomeProgress(buildingID) / GetBuildingIncomeRequiredTime(buildingID, buildingLevel);
        }

        /// <summary>
        /// The table time, halved for each speed boost level the building has reached.
        /// </summary>
        public double GetBuildingIncomeRequiredTime(int buildingID, int buildingLevel)
        {
            double time = economyDefinitions.GetBuildingIncomeTime(buildingID, buildingLevel);

            foreach (int boostLevel in DBs.CommonSettings.BuildingsIncomeSpeedBoostsLevels)
            {
                if (buildingLevel >= boostLevel)
                {
                    time /= 2d;
                }
            }

            return time;
        }

        public Cash GetBuildingUpgradeCost(int buildingID, int count)
        {
            return economyDefinitions.GetBuildingUpgradeCost(buildingID, currentCycleProgressReader.GetBuildingLevel(buildingID), count);
        }

        /// <summary>
        /// Income per second of the bought buildings of the current world.
        /// </summary>
        public Cash GetTotalIncomes(bool withTemporaryBoosts)
        {
            Cash totalIncomes = 0;

            foreach (var data in DBs.BuildingsEconomyDB(currentCycleProgressReader.GetCurrentWorldID()).Buildings)
            {
                int level = currentCycleProgressReader.GetBuildingLevel(data.BuildingID);

                if (level > 0)
                {
                    totalIncomes.Value += GetBuildingIncome(data.BuildingID, withTemporaryBoosts).Value / GetBuildingIncomeRequiredTime(data.BuildingID, level);
                }
            }

            return totalIncomes;
        }
    }
}
