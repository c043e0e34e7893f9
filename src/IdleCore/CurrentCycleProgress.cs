/*
 * Keeps the player's progress for the current cycle in the PlayerDataFacade taken from
 * StoredData.CloudData, and exposes it through the reader, writer, income, upgrade and debug
 * interfaces the class implements, so all callers share the same stored lists. The constructor
 * pads or rebuilds the building, temporary boost and upgrade lists so that later lookups by
 * building, boost or target ID land on existing entries. Most members are direct getters and
 * setters on that data. The reset handlers rebuild the upgrade list, and a world reset also zeroes
 * cash, world and building progress. Premium purchases spend premium cash first, then dispatch to
 * handlers that raise events consumed by IncomeCalculator and CoreEventsUnityImpl listeners.
 */
using System;
using System.Linq;

namespace IdleCore
{
    public class CurrentCycleProgress : 
        CurrentCycleProgressReader, 
        CurrentCycleProgressWriter,
        CashIncomeManagement,
        UpgradesManagement,
        CurrentCycleProgressDebug
    {
        /// <summary>
        /// Captured when the instance is created, so every member works on the same facade instance
        /// that StoredData.CloudData returned at that moment.
        /// </summary>
        PlayerDataFacade playerProgressData = StoredData.CloudData;

        public CurrentCycleProgress()
        {
            // Init runs before any accessor can be called, so the index-based getters below can
            // expect the lists to be sized.
            Init();
        }

        /// <summary>
        /// Fills empty or wrong-sized lists on construction. The building and boost lists keep
        /// their entries and get only the missing ones; the upgrade list is rebuilt in full.
        /// </summary>
        private void Init()
        {
            var buildingsData = playerProgressData.BuildingsProgressData;
            var temporaryIncomeBoostsData = playerProgressData.CommonVariables.TemporaryBoostsData;
            var upgradesData = playerProgressData.UpgradesProgressData;

            // Building IDs are assigned from the loop index, which starts after the stored entries,
            // so the list position matches the building ID.
            if (buildingsData.Count != DBs.CommonSettings.BuildingsAmount)
            {
                for (int i = buildingsData.Count; i < DBs.CommonSettings.BuildingsAmount; i++)
                {
                    var newData = new BuildingProgressData();
                    buildingsData.Add(newData);
                    newData.ID = i;
                }
            }

            if(temporaryIncomeBoostsData.Count != CoreConstants.TEMPORARY_BOOSTS_COUNT)
            {
                for (int i = temporaryIncomeBoostsData.Count; i < CoreConstants.TEMPORARY_BOOSTS_COUNT; i++)
                {
                    var newData = new TemporaryBoostData(i);
                    temporaryIncomeBoostsData.Add(newData);
                }
            }

            // Any count other than 61 clears the list. It then builds 60 building-income entries
            // whose TargetID equals their index, followed by one cash-income entry with TargetID 0
            // in the last position. GetUpgradeLevel depends on this layout.
            if (upgradesData.Count != 61)
            {
                upgradesData.Clear();
                for (int i = 0; i < 61; i++)
                {
                    var newData = new UpgradeProgressData();
                    upgradesData.Add(newData);
                    newData.UpgradeLevel = 0;

                    if(i < 60)
                    {
                        newData.TargetID = i;
                        newData.UpgradeType = UpgradeType.BuildingIncomeUpgrade;
                        continue;
                    }

                    newData.TargetID = 0;
                    newData.UpgradeType = UpgradeType.CashIncomeUpgrade;
                }
            }
        }

        /// <summary>
        /// Ends a cycle. The best session income is recorded before SessionIncome is zeroed;
        /// swapping these steps would lose this cycle's income from the comparison. Cash returns to
        /// StartCash and the world to 0. Level and income progress are zeroed for building IDs
        /// below BuildingsAmount, while WasEverBought, engineers, premium cash, boosts and
        /// ResetNumber are left as they are.
        /// </summary>
        private void ResetCurrentSession()
        {
            if (playerProgressData.CommonVariables.SessionIncome > playerProgressData.CommonVariables.UserMaxSessionIncome)
            {
                playerProgressData.CommonVariables.UserMaxSessionIncome = playerProgressData.CommonVariables.SessionIncome;
            }
            playerProgressData.CommonVariables.Cash = DBs.CommonSettings.StartCash;
            playerProgressData.CommonVariables.WorldID = 0;
            playerProgressData.CommonVariables.SessionIncome = 0d;

            playerProgressData.UpgradesProgressData.Clear();
            
            for (int i = 0; i < DBs.CommonSettings.BuildingsAmount; i++)
            {
                playerProgressData.BuildingsProgressData[i].Level = 0;
                playerProgressData.BuildingsProgressData[i].IncomeProgress = 0;
            }

            // After Clear the count is 0, so the list is rebuilt whenever BuildingsAmount + 1 is
            // not 0. The rebuilt list holds BuildingsAmount building-income entries with TargetID
            // equal to their index, then one cash-income entry. The break follows the last
            // iteration.
            if (playerProgressData.UpgradesProgressData.Count != DBs.CommonSettings.BuildingsAmount + 1)
            {
                for (int i = 0; i < DBs.CommonSettings.BuildingsAmount + 1; i++)
                {
                    var newData = new UpgradeProgressData();
                    playerProgressData.UpgradesProgressData.Add(newData);
                    newData.UpgradeLevel = 0;

                    if (i < DBs.CommonSettings.BuildingsAmount)
                    {
                        newData.TargetID = i;
                        newData.UpgradeType = UpgradeType.BuildingIncomeUpgrade;
                        continue;
                    }
                    else
                    {
                        newData.TargetID = 0;
                        newData.UpgradeType = UpgradeType.CashIncomeUpgrade;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Used on world change. Only the upgrade levels restart at 0, in the same layout
        /// ResetCurrentSession builds; cash, buildings and session income are kept.
        /// </summary>
        private void ResetUpgradesProgressData()
        {
            playerProgressData.UpgradesProgressData.Clear();

            if (playerProgressData.UpgradesProgressData.Count != DBs.CommonSettings.BuildingsAmount + 1)
            {
                for (int i = 0; i < DBs.CommonSettings.BuildingsAmount +1; i++)
                {
                    var newData = new UpgradeProgressData();
                    playerProgressData.UpgradesProgressData.Add(newData);
                    newData.UpgradeLevel = 0;

                    if (i < DBs.CommonSettings.BuildingsAmount)
                    {
                        newData.TargetID = i;
                        newData.UpgradeType = UpgradeType.BuildingIncomeUpgrade;
                        continue;
                    }
                    else
                    {
                        newData.TargetID = 0;
                        newData.UpgradeType = UpgradeType.CashIncomeUpgrade;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Negative values (spending) lower Cash but are not counted as session income. Values of
        /// zero or more also raise SessionIncome: adding 50 to a session income of 200 makes it
        /// 250. Through this method, session income therefore only grows.
        /// </summary>
        public void AddCurrentCash(Cash value)
        {
            playerProgressData.CommonVariables.Cash += value.Value;
            if(value.Value >= 0)
            {
                Cash sessionIncome = GetCurrentSessionIncome();
                sessionIncome = sessionIncome + value;
                SetCurrentSessionIncome(sessionIncome);
            }          
        }

        public Cash GetCurrentCash()
             => playerProgressData.CommonVariables.Cash;

        public void SetCurrentEngineersCount(double count)
            => playerProgressData.CommonVariables.Engineers = count;

        public double GetCurrentEngineersCount()
            => playerProgressData.CommonVariables.Engineers;

        public void SetCurrentWorldID(int worldID)
            => playerProgressData.CommonVariables.WorldID = worldID;

        public int GetCurrentWorldID()
            => playerProgressData.CommonVariables.WorldID;

        public void AddCurrentPremiumCash(int amount)
            => playerProgressData.CommonVariables.PremiumCash += amount;

        public int GetCurrentPremiumCash()
            => playerProgressData.CommonVariables.PremiumCash;

        public void SetCurrentSessionIncome(Cash cash)
            => playerProgressData.CommonVariables.SessionIncome = cash.Value;

        public Cash GetCurrentSessionIncome()
            => playerProgressData.CommonVariables.SessionIncome;

        public void SetLastTimeIncomeCalculated(DateTime time)
            => playerProgressData.CommonVariables.LastIncomeTime = time;

        public DateTime GetLastTimeIncomeCalculated()
            => playerProgressData.CommonVariables.LastIncomeTime;

        public void SetBuildingLevel(int buildingID, int level)
            => playerProgressData.BuildingsProgressData[buildingID].Level = level;

        public void UpgradeBuilding(int buildingID, int count = 1)
        {
            SetBuildingLevel(buildingID, playerProgressData.BuildingsProgressData[buildingID].Level + count);
        }

        public int GetBuildingLevel(int buildingID)
            => playerProgressData.BuildingsProgressData[buildingID].Level;

        public void SetBuildingIncomeProgress(int buildingID, double value)
            => playerProgressData.BuildingsProgressData[buildingID].IncomeProgress = value;

        public double GetBuildingIncomeProgress(int buildingID)
            => playerProgressData.BuildingsProgressData[buildingID].IncomeProgress;

        /// <summary>
        /// Turns this cycle's SessionIncome into a whole engineer count. When income matches or
        /// beats the best recorded session it uses 100 × (income / 15^11)^0.1; otherwise it uses
        /// 100 × (income / 15^13)^0.09. Floor drops the fraction. Example: an income of exactly
        /// 15^11 on a new best gives 100, and zero income gives 0. Because it reads SessionIncome,
        /// it must be called before OnWorldReset zeroes that value.
        /// </summary>
        public double GetEngineersCountAfterReset()
        {
            var engineersCount = 0d;
            if(playerProgressData.CommonVariables.SessionIncome >= playerProgressData.CommonVariables.UserMaxSessionIncome)
            {
                engineersCount = 100 * Math.Pow(playerProgressData.CommonVariables.SessionIncome / Math.Pow(15, 11f), 0.1);
            }
            else
            {
                engineersCount = 100 * Math.Pow(playerProgressData.CommonVariables.SessionIncome / Math.Pow(15, 13f), 0.09);
            }

            engineersCount = Math.Floor(engineersCount);
            return engineersCount;
        }

        /// <summary>
        /// Although it takes an Upgrade, this raises the matched entry's level by one instead of
        /// assigning a level. The first entry with the same TargetID and type is used. With no
        /// match, FirstOrDefault returns null and the increment throws NullReferenceException.
        /// </summary>
        public void SetUpgradeLevel(Upgrade upgrade)
        {
            var selectedUpgradeData = playerProgressData.UpgradesProgressData.FirstOrDefault(x =>
                x.TargetID == upgrade.TargetID 
                && x.UpgradeType == upgrade.Type);

            selectedUpgradeData.UpgradeLevel++;
        }

        /// <summary>
        /// Relies on the list layout built by Init and the resets. Building upgrades are read by
        /// position, so targetID must equal the list index; every other type reads the last entry,
        /// which holds the cash-income upgrade.
        /// </summary>
        public int GetUpgradeLevel(int targetID, UpgradeType upgradeType)
        {
            if(upgradeType == UpgradeType.BuildingIncomeUpgrade)
            {
                return playerProgressData.UpgradesProgressData[targetID].UpgradeLevel;
            }

            return playerProgressData.UpgradesProgressData.Last().UpgradeLevel;
        }

        public PlayerDataList<UpgradeProgressData> GetUpgradesProgressData()
            => playerProgressData.UpgradesProgressData;

        public void OnWorldReset()
        {
            ResetCurrentSession();
        }

        public void OnWorldChanged()
        {
            ResetUpgradesProgressData();
        }

        /// <summary>
        /// Counts every stored building with a level above 0 across all worlds' ID ranges, not only
        /// the current world's.
        /// </summary>
        public int GetCurrentBuildingsCount()
        {
            return playerProgressData.BuildingsProgressData.Where(x => x.Level > 0)
                .Count();
        }

        public bool IsTemporaryBonusActive(int bonusID)
            => playerProgressData.CommonVariables.TemporaryBoostsData[bonusID].IsActive;

        /// <summary>
        /// Turning a boost off also discards its remaining time. Turning it on leaves TimeLeft
        /// unchanged; ActivateTemporaryBoost sets it right after.
        /// </summary>
        public void SetTemporaryBonusActive(int bonusID, bool state)
        {
            playerProgressData.CommonVariables.TemporaryBoostsData[bonusID].IsActive = state;
            if(!state)
            {
                playerProgressData.CommonVariables.TemporaryBoostsData[bonusID].TimeLeft = 0d;
            }
        }

        public void SetTemporaryBonusTimeLeft(int bonusID, double timeLeft)
            => playerProgressData.CommonVariables.TemporaryBoostsData[bonusID].TimeLeft = timeLeft;

        public double GetTemporaryBonusTimeLeft(int bonusID)
            => playerProgressData.CommonVariables.TemporaryBoostsData[bonusID].TimeLeft;

        public void SetTemporaryBonusMultiplier(int bonusID, int multiplier)
            => playerProgressData.CommonVariables.TemporaryBoostsData[bonusID].Multiplier = multiplier;

        public int GetTemporaryBonusMultiplier(int bonusID)
            => playerProgressData.CommonVariables.TemporaryBoostsData[bonusID].Multiplier;

        /// <summary>
        /// The enum value is used as the index into the boost list, which Init pads to
        /// TEMPORARY_BOOSTS_COUNT entries. The multiplier is not touched here and is set separately
        /// with SetTemporaryBonusMultiplier.
        /// </summary>
        public void ActivateTemporaryBoost(TemporaryBoostType type, double leftTime)
        {
            SetTemporaryBonusActive((int)type, true);
            SetTemporaryBonusTimeLeft((int)type, leftTime);
        }

        /// <summary>
        /// Premium cash is deducted only when the balance covers the cost; otherwise nothing
        /// changes and no handler runs. Example: with a cost of 50, a balance of 40 does nothing,
        /// while a balance of 60 drops to 10 and the product is applied.
        /// </summary>
        public void TryBuyPremiumProduct(PremiumShopProduct type)
        {
            int cost = RV.RV.PremiumProductCost(type);
            if(playerProgressData.CommonVariables.PremiumCash >= cost)
            {
                AddCurrentPremiumCash(-cost);
                OnPremiumProductBought(type);
            }
        }

        private void OnPremiumProductBought(PremiumShopProduct type)
        {
            switch (type)
            {
                case PremiumShopProduct.PocketBooster:
                    OnPocketBoosterBought();
                    break;
                case PremiumShopProduct.ExtraEngineers:
                    OnExtraEngineersBought();
                    break;
                case PremiumShopProduct.TimeSkipper:
                    OnTimeSkipperBought();
                    break;
            }
        }

        /// <summary>
        /// Only raises the static event. IncomeCalculator handles it by setting a flag, and the
        /// skipped days are added to building progress on its next live calculation pass.
        /// </summary>
        private void OnTimeSkipperBought()
        {
            IncomeCalculator.OnTimeSkipperBought.Invoke();
        }

        /// <summary>
        /// Grants the engineers that a reset would give right now, without resetting the cycle. The
        /// amount depends on the current SessionIncome.
        /// </summary>
        private void OnExtraEngineersBought()
        {
            playerProgressData.CommonVariables.Engineers += GetEngineersCountAfterReset();
        }

        /// <summary>
        /// The income-changed event lets listeners recompute totals that depend on the booster
        /// level.
        /// </summary>
        private void OnPocketBoosterBought()
        {
            playerProgressData.CommonVariables.PocketBoosterLevel++;
            CoreEventsUnityImpl.OnTotalIncomesChangedAction.Invoke();
        }

        public int GetPocketBoosterLevel() 
            => playerProgressData.CommonVariables.PocketBoosterLevel;

        /// <summary>
        /// Builds a string for the current world's building IDs, worldID × 10 through worldID × 10
        /// + 9, as ID_level pairs each followed by a comma. For example, world 1 gives
        /// "10_3,11_0,…,19_0," with the trailing comma kept.
        /// </summary>
        public string GetCurrentBuildingsLevelInformation()
        {
            var currentWorldID = GetCurrentWorldID();
            var buildingsInformation = playerProgressData.BuildingsProgressData.Where(x => x.ID >= currentWorldID * 10 && x.ID < currentWorldID * 10 + 10);
            var resultString = string.Empty;

            foreach (var building in buildingsInformation)
            {
                resultString += $"{building.ID}_{building.Level},";
            }

            return resultString;
        }

        public int GetResetNumber()
            => playerProgressData.CommonVariables.ResetNumber;

        public void SetResetNumber(int resetNumber)
            => playerProgressData.CommonVariables.ResetNumber = resetNumber;

        public bool WasSecondWorldSeen()
            => playerProgressData.CommonVariables.WasSecondWorldSeen;

        public void SetSecondWorldSeen()
            => playerProgressData.CommonVariables.WasSecondWorldSeen = true;

        public bool WasBuildingEverBought(int buildingID)
            => playerProgressData.BuildingsProgressData[buildingID].WasEverBought;

        public void SetBuildingEverBought(int buildingID, bool wasEverBought)
            => playerProgressData.BuildingsProgressData[buildingID].WasEverBought = wasEverBought;

        /// <summary>
        /// Adds a fixed premium amount read from RV.RV, with no cost and no check.
        /// </summary>
        public void AddGemsStackReward()
            => playerProgressData.CommonVariables.PremiumCash += RV.RV.GemsStackPremiumCashAmountToAdd;
    }
}
