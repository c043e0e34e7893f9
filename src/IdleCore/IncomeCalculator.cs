/*
 * Advances idle income from the time elapsed since LastIncomeTime. CalculationChooser sends gaps
 * under one second to a live tick path and longer gaps to an offline path. Both paths add elapsed
 * seconds to each built building's income progress, pay out whole income cycles through
 * AddCurrentCash, keep the remainder and store the current time as the new LastIncomeTime.
 * Temporary boosts count down on both paths; offline, their multipliers become extra progress
 * time. Purchases made elsewhere signal through the static actions, and the next live pass
 * consumes the resulting flags.
 */
using System;

namespace IdleCore
{
    class IncomeCalculator : 
        IncomeCalculatorTimeInvoker
    {
        /// <summary>
        /// Static so that CurrentCycleProgress can raise them without a reference to this instance.
        /// The empty initial lambda means Invoke has a target even before any handler is attached.
        /// </summary>
        public static Action OnTimeSkipperBought = () => { };
        public static Action OnClockAcceleratorBought = () => { };

        private CashIncomeManagement cashIncomeManagement;
        private BuildingsEconomyReader buildingsEconomyReader;

        /// <summary>
        /// Set by the static action handlers and cleared at the end of the next live pass, so each
        /// purchase adds its skip to every built building within that one pass.
        /// </summary>
        private bool wasTimeSkipperBought;
        private bool wasClockAcceleratorBought;

        public IncomeCalculator(
            CashIncomeManagement cashIncomeManagement,
            BuildingsEconomyReader buildingsEconomyReader)
        {
            this.cashIncomeManagement = cashIncomeManagement;
            this.buildingsEconomyReader = buildingsEconomyReader;

            OnTimeSkipperBought += OnTimeSkipperBoughtAction;
            OnClockAcceleratorBought += OnClockAcceleratorBoughtAction;
        }

        /// <summary>
        /// Anything of 1 second or more is treated as offline time. Gaps over 600 seconds also set
        /// ApplicationComeback, so the offline pass reports its earnings through the comeback
        /// pop-up.
        /// </summary>
        public void CalculationChooser(DateTime currentTime)
        {
            var difference = currentTime - cashIncomeManagement.GetLastTimeIncomeCalculated();
            var secondsBetweenCalculations = difference.TotalSeconds;

            if (secondsBetweenCalculations < 1d)
            {
                InvokeCalculation(secondsBetweenCalculations, currentTime);
            }
            else
            {
                if(secondsBetweenCalculations > 600d)
                {
                    DeviceData.ApplicationComeback = true;
                }
                
                InvokeOfflineCalculation(secondsBetweenCalculations, currentTime);
            }
        }

        ~IncomeCalculator()
        {
            OnTimeSkipperBought -= OnTimeSkipperBoughtAction;
        }

        private void OnTimeSkipperBoughtAction()
            => wasTimeSkipperBought = true;

        private void OnClockAcceleratorBoughtAction()
            => wasClockAcceleratorBought = true;

        private void InvokeCalculation(double secondsBetweenCalculations, DateTime currentTime)
        {
            // Gaps of 0.04 seconds or less return without updating LastIncomeTime. That time is
            // carried into the next call's larger gap instead of being lost.
            if(secondsBetweenCalculations > 0.04f)
            {
                var skipTime = DeviceData.SkipTime;
                for (int i = 0; i < CoreConstants.TEMPORARY_BOOSTS_COUNT; i++)
                {
                    if (cashIncomeManagement.IsTemporaryBonusActive(i))
                    {
                        if (cashIncomeManagement.GetTemporaryBonusTimeLeft(i) - secondsBetweenCalculations <= 0)
                        {
                            cashIncomeManagement.SetTemporaryBonusActive(i, false);
                            cashIncomeManagement.SetTemporaryBonusTimeLeft(i, 0);
                            CoreEventsUnityImpl.OnTotalIncomesChangedAction.Invoke();
                        }
                        else
                        {
                            cashIncomeManagement.SetTemporaryBonusTimeLeft(i, cashIncomeManagement.GetTemporaryBonusTimeLeft(i) - secondsBetweenCalculations);
                        }
                    }

                    // SkipTime is taken off each boost's remaining time whether or not the boost
                    // is active, and the same amount is added to building progress below.
                    if(skipTime > 0)
                    {
                        cashIncomeManagement.SetTemporaryBonusTimeLeft(i, cashIncomeManagement.GetTemporaryBonusTimeLeft(i) - skipTime);
                    }
                }

                var currentWorldID = CachedPlayerData.WorldID;
                foreach (var data in DBs.BuildingsEconomyDB(currentWorldID).Buildings)
                {
                    var buildingLevel = CachedPlayerData.GetBuildingLevel(data.BuildingID);

                    if(buildingLevel > 0)
                    {
                        var currentIncomeProgress = cashIncomeManagement.GetBuildingIncomeProgress(data.BuildingID);
                        // Example: a progress of 2.5 plus 0.05 seconds gives 2.55. With a 1-second
                        // cycle that pays 2 incomes and keeps 0.55 as the remainder.
                        currentIncomeProgress += secondsBetweenCalculations;

                        if (wasTimeSkipperBought)
                        {
                            // A pending time skip adds whole days of seconds at once, which can
                            // pay many cycles in this single pass.
                            currentIncomeProgress += TimeSpan.FromDays(RV.RV.TimeSkipperDaysToSkip).TotalSeconds;
                        }

                        if (wasClockAcceleratorBought)
                        {
                            currentIncomeProgress += TimeSpan.FromMinutes(RV.RV.ClockAcceleratorMinutesToSkip).TotalSeconds;
                        }

                        currentIncomeProgress += skipTime;

                        var buildingIncomeTime = buildingsEconomyReader.GetBuildingIncomeRequiredTime(data.BuildingID, buildingLevel);
                        var completeIncomeCount = (long)Math.Floor(currentIncomeProgress / buildingIncomeTime);
                        var remainingIncomeProgress = currentIncomeProgress % buildingIncomeTime;

                        if (completeIncomeCount > 0)
                        {
                            cashIncomeManagement.SetBuildingIncomeProgress(data.BuildingID, remainingIncomeProgress);
                            // Live ticks pass true here. The offline pass passes false and
                            // accounts for boosts through added time instead.
                            var income = buildingsEconomyReader.GetBuildingIncome(data.BuildingID, true) * completeIncomeCount;
                            cashIncomeManagement.AddCurrentCash(income);
                        }
                        else
                        {
                            cashIncomeManagement.SetBuildingIncomeProgress(data.BuildingID, currentIncomeProgress);
                        }
                    }                                                 
                }

                // Clearing these only after the loop lets every built building receive the same
                // skip. Zeroing SkipTime keeps it from being applied again.
                wasTimeSkipperBought = false;
                wasClockAcceleratorBought = false;
                DeviceData.SkipTime = 0d;
                cashIncomeManagement.SetLastTimeIncomeCalculated(currentTime);
            }
        }

        /// <summary>
        /// The elapsed time is recomputed from LastIncomeTime and rounded to whole seconds instead
        /// of being taken from the parameter. The purchase flags and SkipTime are not consumed
        /// here, so they stay set for the next live pass.
        /// </summary>
        private void InvokeOfflineCalculation(double secondsBetweenCalucaltions, DateTime currentTime)
        {
            var lastTimeCalculation = cashIncomeManagement.GetLastTimeIncomeCalculated();
            var difference = currentTime - lastTimeCalculation;
            var secondsBetweenCalculations = difference.TotalSeconds;
            secondsBetweenCalculations = Math.Round(secondsBetweenCalculations);
            var totalAddedIncomeTime = 0d;

            for (int i = 0; i < CoreConstants.TEMPORARY_BOOSTS_COUNT; i++)
            {
                if(cashIncomeManagement.IsTemporaryBonusActive(i))
                {
                    var timeLeft = cashIncomeManagement.GetTemporaryBonusTimeLeft(i);
                    var increaseMultiplier = cashIncomeManagement.GetTemporaryBonusMultiplier(i);

                    // A boost with multiplier m counts as m - 1 extra seconds of production for
                    // each boosted second. Example: after 100 seconds away, a ×2 boost with 30
                    // seconds left adds 30, giving 130 seconds of progress. Several active boosts
                    // add together.
                    if(timeLeft <= secondsBetweenCalculations)
                    {
                        totalAddedIncomeTime += timeLeft * (increaseMultiplier - 1);
                        cashIncomeManagement.SetTemporaryBonusActive(i, false);
                        cashIncomeManagement.SetTemporaryBonusTimeLeft(i, 0);
                    }
                    else
                    {
                        totalAddedIncomeTime += secondsBetweenCalculations * (increaseMultiplier - 1);
                        cashIncomeManagement.SetTemporaryBonusTimeLeft(i, timeLeft - secondsBetweenCalculations);
                    }
                }
            }

            totalAddedIncomeTime += secondsBetweenCalculations;
            var totalIncomeEarned = (Cash)0;

            foreach (var data in DBs.BuildingsEconomyDB(CachedPlayerData.WorldID).Buildings)
            {
                if (CachedPlayerData.GetBuildingLevel(data.BuildingID) <= 0)
                {
                    continue;
                }

                var currentIncomeProgress = cashIncomeManagement.GetBuildingIncomeProgress(data.BuildingID);
                currentIncomeProgress += totalAddedIncomeTime;

                var buildingIncomeTime = buildingsEconomyReader.GetBuildingIncomeRequiredTime(data.BuildingID, CachedPlayerData.GetBuildingLevel(data.BuildingID));
                var completeIncomeCount = (long)Math.Floor(currentIncomeProgress / buildingIncomeTime);
                var remainingIncomeProgress = currentIncomeProgress % buildingIncomeTime;

                if (completeIncomeCount > 0)
                {
                    cashIncomeManagement.SetBuildingIncomeProgress(data.BuildingID, remainingIncomeProgress);
                    var income = buildingsEconomyReader.GetBuildingIncome(data.BuildingID, false) * completeIncomeCount;
                    cashIncomeManagement.AddCurrentCash(income);
                    totalIncomeEarned += income;
                }
                else
                {
                    cashIncomeManagement.SetBuildingIncomeProgress(data.BuildingID, currentIncomeProgress);
                }
            }

            cashIncomeManagement.SetLastTimeIncomeCalculated(currentTime);

            // Earnings across buildings are summed only for the comeback pop-up, which is shown
            // only when something was earned. The flag is cleared either way, so the next offline
            // pass does not show the pop-up again.
            if (DeviceData.ApplicationComeback)
            {
                if(totalIncomeEarned.Value > 0)
                {
                    CoreEventsUnityImpl.OnComebackPopUpDisplayedAction(totalIncomeEarned.Value, secondsBetweenCalculations);
                }
                DeviceData.ApplicationComeback = false;
            }
        }
    }
}
