/*
 * Lists every upgrade of the current world with its owned level and the price of the next level,
 * cheapest first. Prices come from each upgrade's cost table while the level is inside it, and
 * from a formula beyond it.
 */
using System.Collections.Generic;
using System;
using System.Linq;

namespace IdleCore
{
    internal class UpgradesManager : UpgradesReader, UpgradesWriter
    {
        CurrentCycleProgressReader currentCycleProgressReader;
        CurrentCycleProgressWriter currentCycleProgressWriter;
        EconomyDefinitions economyDefinitions;
        UpgradesManagement upgradesManagement;

        public UpgradesManager(CurrentCycleProgressReader currentCycleProgressReader, CurrentCycleProgressWriter currentCycleProgressWriter, EconomyDefinitions economyDefinitions, UpgradesManagement upgradesManagement)
        {
            this.currentCycleProgressReader = currentCycleProgressReader;
            this.currentCycleProgressWriter = currentCycleProgressWriter;
            this.economyDefinitions = economyDefinitions;
            this.upgradesManagement = upgradesManagement;
        }

        public List<Upgrade> GetNextNotUnlockedUpgrades()
        {
            int worldID = CachedPlayerData.WorldID;

            List<UpgradeInfo> upgradesInfo = DBs.UpgradesEconomyDB(worldID, 1, false).UpgradesInfo;
            List<Upgrade> upgrades = new List<Upgrade>();

            foreach (UpgradeInfo upgradeInfo in upgradesInfo)
            {
                double nextLevelCost = 0;
                int level = currentCycleProgressReader.GetUpgradeLevel(upgradeInfo.TargetID, upgradeInfo.UpgradeType);

                // The level indexes the table directly: level 0 costs Costs[0].
                if (level < upgradeInfo.Costs.Count)
                {
                    nextLevelCost = upgradeInfo.Costs[level];
                }
                else
                {
                    // The base is the last cost of the last upgrade in the list, not of this one,
                    // then scaled by targetID + type * 10 * (worldID + 1) + 1 and by 15 to the
                    // power of the level: base 1e6, target 2, type 1, world 0, level 3 gives 1e6 ×
                    // 13 × 3375 = 4.3875e10.
                    double lastCost = upgradesInfo.Last().Costs.Last();
                    nextLevelCost = lastCost * (upgradeInfo.TargetID + (int)upgradeInfo.UpgradeType * 10 * (worldID + 1) + 1) * Math.Pow(15, level);
                }

                upgrades.Add(new Upgrade(upgradeInfo.TargetID, level, nextLevelCost, upgradeInfo.UpgradeType));
            }

            // OrderBy is stable, so equal prices keep database order.
            return upgrades.OrderBy(x => x.NextLevelCost.Value).ToList();
        }
    }
}
