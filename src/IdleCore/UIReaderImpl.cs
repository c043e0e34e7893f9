/*
 * Gives the UI one read-only entry point by forwarding each query to the cycle progress reader,
 * building economy reader or upgrades reader passed to the constructor. Most members pass calls
 * through unchanged. A few supply fixed arguments, such as the FortuneWheelBoost and SpeedUpBoost
 * indexes or true for building income. GetWorldFirstBuildingAvailableUpgradesCount and
 * GetBuildingUpgradeBonus add small rules of their own on top of the readers.
 */
using System.Collections.Generic;

namespace IdleCore
{
    class UIReaderImpl : UIReader
    {
        private CurrentCycleProgressReader currentCycleProgressReader;
        private BuildingsEconomyReader buildingsEconomyReader;
        private UpgradesReader upgradesReader;

        public UIReaderImpl(
            CurrentCycleProgressReader currentCycleProgressReader, 
            BuildingsEconomyReader buildingsEconomyReader,
            UpgradesReader upgradesReader)
        {
            this.currentCycleProgressReader = currentCycleProgressReader;
            this.buildingsEconomyReader = buildingsEconomyReader;
            this.upgradesReader = upgradesReader;
        }

        public Cash GetCurrentCash()
        {
            return currentCycleProgressReader.GetCurrentCash();
        }

        public Cash GetTotalIncomes(bool withTemporaryBoosts = true)
        {
            return buildingsEconomyReader.GetTotalIncomes(withTemporaryBoosts);
        }

        public int GetBuildingLevel(int buildingID)
        {
            return currentCycleProgressReader.GetBuildingLevel(buildingID);
        }

        public Cash GetBuildingUpgradeCost(int buildingID, int count = 1)
        {
            return buildingsEconomyReader.GetBuildingUpgradeCost(buildingID, count);
        }

        public Cash GetBuildingIncome(int buildingID)
        {
            // Passes true, the same flag the live income pass uses, so the shown income comes from
            // the same call that live ticks multiply by completed cycles.
            return buildingsEconomyReader.GetBuildingIncome(buildingID, true);
        }

        public double GetBuildingIncomeNormalizedProgress(int buildingID, int buildingLevel)
        {
            return buildingsEconomyReader.GetBuildingIncomeNormalizedProgress(buildingID, buildingLevel);
        }

        public double GetBuildingIncomeTime(int buildingID, int buildingLevel)
        {
            return buildingsEconomyReader.GetBuildingIncomeRequiredTime(buildingID, buildingLevel);
        }

        public Cash GetCurrentSessionIncome()
        {
            return currentCycleProgressReader.GetCurrentSessionIncome();
        }

        public double GetCurrentEngineersCount()
            => currentCycleProgressReader.GetCurrentEngineersCount();

        public int GetCurrentWorldID()
            => currentCycleProgressReader.GetCurrentWorldID();

        public double GetEngineersCountAfterReset()
            => currentCycleProgressReader.GetEngineersCountAfterReset();

        public int GetCurrentPremiumCash()
            => currentCycleProgressReader.GetCurrentPremiumCash();

        public List<Upgrade> GetNextNotUnlockedUpgrades()
            => upgradesReader.GetNextNotUnlockedUpgrades();

        /// <summary>
        /// The enum value doubles as the index into the temporary boost list, the same mapping
        /// ActivateTemporaryBoost uses.
        /// </summary>
        public bool IsFortuneWheelBonusActive()
            => currentCycleProgressReader.IsTemporaryBonusActive((int)TemporaryBoostType.FortuneWheelBoost);

        public int GetFortuneWheelMultiplier()
            => currentCycleProgressReader.GetTemporaryBonusMultiplier((int)TemporaryBoostType.FortuneWheelBoost);

        public double GetFortuneWheelBonusTimeLeft()
            => currentCycleProgressReader.GetTemporaryBonusTimeLeft((int)TemporaryBoostType.FortuneWheelBoost);

        public double GetSpeedUpBonusTimeLeft()
            => currentCycleProgressReader.GetTemporaryBonusTimeLeft((int)TemporaryBoostType.SpeedUpBoost);

        public int GetPocketBoosterLevel()
            => currentCycleProgressReader.GetPocketBoosterLevel();

        /// <summary>
        /// World 0 reports 1 without checking cash. Other worlds count upgrades for their first
        /// building, ID worldID × 10, so world 2 checks building 20.
        /// </summary>
        public int GetWorldFirstBuildingAvailableUpgradesCount()
        {
            var worldID = GetCurrentWorldID();
            if(worldID == 0) return 1;
            return buildingsEconomyReader.GetBuildingAvailableUpgradesCount(worldID * 10);
        }

        public string GetCurrentBuildingsLevelInformation()
            => currentCycleProgressReader.GetCurrentBuildingsLevelInformation();

        /// <summary>
        /// Returns the bonus as a whole percent: level × UpgradeMultiplier × 100, truncated, so
        /// level 3 with an UpgradeMultiplier of 0.1 gives 30. The cash upgrade level is the last
        /// list entry whatever buildingID is passed.
        /// </summary>
        public int GetBuildingUpgradeBonus(int buildingID)
        {
            var increase = 0;
            // Building upgrades are looked up by list position, so buildingID must also be the
            // index of that building's upgrade entry.
            var buildingUpgradeLevel = currentCycleProgressReader.GetUpgradeLevel(buildingID, UpgradeType.BuildingIncomeUpgrade);
            increase += (int)(buildingUpgradeLevel * DBs.CommonSettings.UpgradeMultiplier * 100);
            var cashUpgradeLevel = currentCycleProgressReader.GetUpgradeLevel(buildingID, UpgradeType.CashIncomeUpgrade);
            increase += (int)(cashUpgradeLevel * DBs.CommonSettings.UpgradeMultiplier * 100);

            return increase; 
        }

        public int GetResetNumber()
            => currentCycleProgressReader.GetResetNumber();

        public bool WasSecondWorldSeen() => currentCycleProgressReader.WasSecondWorldSeen();
    }
}
