/*
 * Carries out player actions against the current progress state: building upgrades, upgrade
 * purchases, moving to the next world, world resets and bonus grants. Paid actions first check the
 * reader's current cash with HasAmount; when it falls short nothing is written and no event is
 * raised. On success the writer is updated, cash is adjusted, and CoreEvents is told so listeners
 * can react. Most of the remaining methods pass a value straight to the progress writer.
 */
using UnityEngine;

namespace IdleCore
{
    internal class UIWriterImpl : UIWriter
    {
        CurrentCycleProgressWriter currentCycleProgressWriter;
        CurrentCycleProgressReader currentCycleProgressReader;
        BuildingsEconomyReader buildingsEconomyReader;
        CoreEvents coreEvents;

        public UIWriterImpl(CurrentCycleProgressWriter currentCycleProgressWriter, CurrentCycleProgressReader currentCycleProgressReader, BuildingsEconomyReader buildingsEconomyReader, CoreEvents coreEvents)
        {
            this.currentCycleProgressWriter = currentCycleProgressWriter;
            this.currentCycleProgressReader = currentCycleProgressReader;
            this.buildingsEconomyReader = buildingsEconomyReader;
            this.coreEvents = coreEvents;
        }

        public void TryUpgradeBuilding(int buildingID, int count = 1)
        {
            // Price of raising the building by count levels in one step.
            Cash cost = buildingsEconomyReader.GetBuildingUpgradeCost(buildingID, count);

            if (currentCycleProgressReader.GetCurrentCash().HasAmount(cost))
            {
                int currentLevel = currentCycleProgressReader.GetBuildingLevel(buildingID);

                if (buildingID == 0 && currentLevel == 0)
                {
                }

                // If the cycle time differs between the current and target level, the running
                // progress is zeroed so a partly filled cycle is not carried into one of a
                // different length.
                double currentRequiredTime = buildingsEconomyReader.GetBuildingIncomeRequiredTime(buildingID, currentLevel);
                double requiredTime = buildingsEconomyReader.GetBuildingIncomeRequiredTime(buildingID, currentLevel + count);
                if (currentRequiredTime != requiredTime)
                {
                    SetBuildingIncomeProgress(buildingID, 0);
                }

                currentCycleProgressWriter.UpgradeBuilding(buildingID, count);
                currentCycleProgressWriter.AddCurrentCash(-cost);

                // This is the old level plus one, not plus count, so it equals 1 exactly when the
                // building was at level 0: buying 10 levels from 0 raises OnBuildingBought, while
                // going from 3 to 4 raises OnBuildingUpgraded.
                currentLevel++;

                if (currentLevel == 1)
                {
                    if (!currentCycleProgressReader.WasBuildingEverBought(buildingID))
                    {
                        currentCycleProgressWriter.SetBuildingEverBought(buildingID, true);
                    }

                    coreEvents.OnBuildingBought(buildingID);
                }
                else
                {
                    coreEvents.OnBuildingUpgraded(buildingID);
                }

                // The tracker keeps "buildingID,count" for the most recent building: "12,5"
                // followed by 10 levels on building 12 becomes "12,15", while one level on
                // building 13 restarts it as "13,1". The stored text must hold two integers split
                // by a comma.
                if (DeviceData.BuildingProgressTracker != string.Empty)
                {
                    string[] data = DeviceData.BuildingProgressTracker.Split(',');
                    int trackedBuildingID = System.Convert.ToInt32(data[0]);
                    int trackedCount = System.Convert.ToInt32(data[1]);

                    if (trackedBuildingID == buildingID)
                    {
                        trackedCount += count;
                    }
                    else
                    {
                        trackedBuildingID = buildingID;
                        trackedCount = count;
                    }

                    DeviceData.BuildingProgressTracker = string.Format("{0},{1}", trackedBuildingID, trackedCount);
                }
                else
                {
                    DeviceData.BuildingProgressTracker = string.Format("{0},{1}", buildingID, count);
                }

                // Raised after the bought or upgraded event, for every successful upgrade.
                coreEvents.OnTotalIncomesChanged();
            }
        }

        public void SetBuildingIncomeProgress(int buildingID, double value)
        {
            currentCycleProgressWriter.SetBuildingIncomeProgress(buildingID, value);
        }

        public void TryBuyUpgrade(Upgrade upgrade)
        {
            if (currentCycleProgressReader.GetCurrentCash().HasAmount(upgrade.NextLevelCost))
            {
                if (upgrade.Level == 0)
                {
                    switch (upgrade.TargetID)
                    {
                        case 0:
                            break;

                        case 1:
                            break;

                        case 2:
                            break;

                        case 3:
                            break;

                        case 4:
                            break;
                    }
                }

                // The level change is written before cash is deducted and before both events fire.
                currentCycleProgressWriter.SetUpgradeLevel(upgrade);
                currentCycleProgressWriter.AddCurrentCash(-upgrade.NextLevelCost);

                coreEvents.OnUpgradeBought(upgrade);
                coreEvents.OnTotalIncomesChanged();
            }
        }

        public void TryGoToNextWorld(double costReduction)
        {
            // The world settings list is indexed by the current world ID.
            Cash fullUnlockCost = DBs.CommonWorldSettings.WorldSettings[currentCycleProgressReader.GetCurrentWorldID()].NextWorldUnlockCost;
            // costReduction is the share of the full price required: 1 asks for the full price,
            // 0.5 for half.
            Cash cost = fullUnlockCost * costReduction;

            if (currentCycleProgressReader.GetCurrentCash().HasAmount(cost))
            {
                // Cash is not reduced here; the difference between full and required price is
                // added, so with 1000 and costReduction 0.5 the player gains 500, and with 1 gains
                // nothing.
                Cash cashToAdd = fullUnlockCost - cost;
                currentCycleProgressWriter.AddCurrentCash(cashToAdd);

                int worldID = currentCycleProgressReader.GetCurrentWorldID();

                // This flag, and the second-world mark below, are set once the cash check passes,
                // even when no further world exists.
                DeviceData.FirstBuildingUpgradeAfterWorldAdvance = true;

                if (worldID == 0)
                {
                    SetSecondWorldSeen();
                }

                // The advance needs a visual entry for the next world index; on the last world the
                // world ID stays unchanged.
                if (worldID + 1 < DBs.UIVisuals.UIVisualInfos.Count)
                {
                    // The new ID is written before the writer's OnWorldChanged and is read back
                    // for the reload event.
                    currentCycleProgressWriter.SetCurrentWorldID(currentCycleProgressReader.GetCurrentWorldID() + 1);
                    currentCycleProgressWriter.OnWorldChanged();
                    coreEvents.OnWorldReloaded(false, currentCycleProgressReader.GetCurrentWorldID());

                    TryUnlockNextWorldAchievement();
                }
            }
        }

        private void TryUnlockNextWorldAchievement()
        {
            // No achievement is unlocked when the service is not authenticated or GetWorldType
            // gives null.
            if (CrimsonPlugins.RankingCloudAdapter.Instance.p_rankingInstance.p_IsAuthenticated)
            {
                CrimsonPlugins.RCAchievement? achievement = CachedPlayerData.GetWorldType();

                if (achievement != null)
                {
                    CrimsonPlugins.RankingCloudAdapter.Instance.p_rankingInstance.AchievementUnlock(achievement.Value);
                }
            }
        }

        public void TryResetWorld()
        {
            double engineersAfterReset = currentCycleProgressReader.GetEngineersCountAfterReset();
            double engineersCount = currentCycleProgressReader.GetCurrentEngineersCount();
            int resetNumber = currentCycleProgressReader.GetResetNumber();

            if (engineersCount == 0)
            {
            }

            // Engineers earned by the reset are added and the sum floored: 12 plus 3.7 gives 15.
            engineersCount = engineersCount + engineersAfterReset;
            engineersCount = System.Math.Floor(engineersCount);

            currentCycleProgressWriter.SetResetNumber(resetNumber + 1);
            currentCycleProgressWriter.OnWorldReset();

            // Written after the writer's OnWorldReset, so these are the values that hold
            // afterwards.
            currentCycleProgressWriter.SetCurrentEngineersCount(engineersCount);
            currentCycleProgressWriter.SetCurrentWorldID(0);
            // Listeners get the unfloored engineersAfterReset, then the reload announces world 0
            // as a change.
            CoreEventsUnityImpl.OnWorldResetAction.Invoke(new Cash(engineersAfterReset));

            coreEvents.OnWorldReloaded(false, 0);
        }

        public void ClaimDoubleUpVideoBonus(double income)
        {
            currentCycleProgressWriter.AddCurrentCash(new Cash(income));
        }

        public void SetSpeedUpBonusTimeLeft(double timeLeft)
        {
            currentCycleProgressWriter.ActivateTemporaryBoost(TemporaryBoostType.SpeedUpBoost, timeLeft);
        }

        public void SetFortuneWheelBonusTimeLeft(double timeLeft)
        {
            currentCycleProgressWriter.ActivateTemporaryBoost(TemporaryBoostType.FortuneWheelBoost, timeLeft);
        }

        public void TryBuyPremiumProduct(PremiumShopProduct type)
        {
            currentCycleProgressWriter.TryBuyPremiumProduct(type);
        }

        public void SetSecondWorldSeen()
        {
            currentCycleProgressWriter.SetSecondWorldSeen();
        }

        public void ClaimGemsStackProduct()
        {
            currentCycleProgressWriter.AddGemsStackReward();
        }

        public void SetFortuneWheelMultiplier(int multiplier)
        {
            // The boost type is passed as its int value.
            currentCycleProgressWriter.SetTemporaryBonusMultiplier((int)TemporaryBoostType.FortuneWheelBoost, multiplier);
        }

        public void AddEngineers(double engineersToAdd)
        {
            currentCycleProgressWriter.SetCurrentEngineersCount(currentCycleProgressReader.GetCurrentEngineersCount() + engineersToAdd);
        }
    }
}
