/*
 * Looks up building economy values (income cycle time, upgrade cost, income) in the current
 * world's BuildingsEconomyDB. Each building is indexed by buildingID % 10, so building 13 reads
 * entry 3 of its world's table. Levels past the end of a building's EconomyInfo table reuse the
 * last entry, and upgrade costs double for each step beyond it. GetBuildingAvailableUpgradesCount
 * chains those costs against current cash to count how many levels can be afforded.
 */
using System;
using System.Linq;

namespace IdleCore
{
    class EconomyDefinitionsImpl : 
        EconomyDefinitions
    {
        public double GetBuildingIncomeTime(int buildingID, int level)
        {
            var currentWorldID = CachedPlayerData.WorldID;

            // Level 0 means the building is not built, so it has no cycle time and entry 0's Time
            // is not read here. Higher levels clamp to the last table entry.
            if (level == 0)
            {
                return 0f;
            }
            else
            {
                if (level < DBs.BuildingsEconomyDB(currentWorldID).Buildings[buildingID % 10].EconomyInfo.Count)
                {
                    return DBs.BuildingsEconomyDB(currentWorldID).Buildings[buildingID % 10].EconomyInfo[level].Time;
                }
                else
                {
                    var lastIndex = DBs.BuildingsEconomyDB(currentWorldID).Buildings[buildingID % 10].EconomyInfo.Count - 1;
                    return DBs.BuildingsEconomyDB(currentWorldID).Buildings[buildingID % 10].EconomyInfo[lastIndex].Time;
                }
            }
        }

        /// <summary>
        /// Sums the table costs for levels level through level+count-1. Steps past the table are
        /// priced as the last table cost times 2^(level - lastIndex + i). For example, with
        /// lastIndex 9, level 11 and count 2, the price is last cost × (4 + 8).
        /// </summary>
        public Cash GetBuildingUpgradeCost(int buildingID, int level, int count = 1)
        {
            var currentWorldID = CachedPlayerData.WorldID;
            Cash cost = 0;
            if(level + count - 1 < DBs.BuildingsEconomyDB(currentWorldID).Buildings[buildingID % 10].EconomyInfo.Count)
            {
                for (int i = 0; i < count; i++)
                {
                    cost += DBs.BuildingsEconomyDB(currentWorldID).Buildings[buildingID % 10].EconomyInfo[level + i].Cost;
                }
            }
            else
            {
                var lastIndex = DBs.BuildingsEconomyDB(currentWorldID).Buildings[buildingID % 10].EconomyInfo.Count - 1;
                for (int i = 0; i < count; i++)
                {
                    // Steps still inside the table get a multiplier of 2^0 = 1 through Math.Max. A
                    // span that crosses the table end therefore prices its in-table levels at
                    // their own cost.
                    double multiplier = Math.Pow(2f, Math.Max(0, level - lastIndex + i));
                    cost.Value += DBs.BuildingsEconomyDB(currentWorldID).Buildings[buildingID % 10].EconomyInfo[Math.Min(level + i, lastIndex)].Cost * multiplier;
                }
            }

            return cost;
        }

        public Cash GetBuildingIncome(int buildingID, int level)
        {
            var currentWorldID = CachedPlayerData.WorldID;
            // Income past the table end stays at the last entry's value. Unlike the cycle time,
            // level 0 reads entry 0 here.
            if(level < DBs.BuildingsEconomyDB(currentWorldID).Buildings[buildingID % 10].EconomyInfo.Count)
            {
                return DBs.BuildingsEconomyDB(currentWorldID).Buildings[buildingID % 10].EconomyInfo[level].Income;
            }

            return DBs.BuildingsEconomyDB(currentWorldID).Buildings[buildingID % 10].EconomyInfo.Last().Income;
        }

        /// <summary>
        /// Counts how many levels can be bought one after another from current cash, raising the
        /// level each time so every step uses the next cost. A step counts only if it leaves
        /// strictly positive cash. Example: with 100 cash and costs of 40 then 60, the first step
        /// leaves 60 and counts; the second would leave 0, so the result is 1.
        /// </summary>
        public int GetBuildingAvailableUpgradesCount(int buildingID)
        {
            int count = 0;
            int buildingLevel = CachedPlayerData.GetBuildingLevel(buildingID);
            Cash remainingCash = IdleCoreManager.Instance.UIReader.GetCurrentCash();

            while(remainingCash.Value > 0)
            {
                var buildingUpgradeCost = GetBuildingUpgradeCost(buildingID, buildingLevel);
                if(remainingCash.Value - buildingUpgradeCost.Value > 0)
                {
                    count++;
                    remainingCash.Value -= buildingUpgradeCost.Value;
                    buildingLevel++;
                }
                else
                {
                    break;
                }
            }

            return count;
        }
    }
}
