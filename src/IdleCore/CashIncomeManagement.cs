/*
 * The part of the stored progress that income calculation works on: adding cash, each building's
 * income progress, the time income was last calculated, and the temporary bonus state by bonus ID.
 */
using System;

namespace IdleCore
{
    public interface CashIncomeManagement
    {
        void AddCurrentCash(Cash value);
        double GetBuildingIncomeProgress(int buildingID);
        void SetBuildingIncomeProgress(int buildingID, double value);
        DateTime GetLastTimeIncomeCalculated();
        void SetLastTimeIncomeCalculated(DateTime time);
        bool IsTemporaryBonusActive(int bonusID);
        void SetTemporaryBonusActive(int bonusID, bool state);
        double GetTemporaryBonusTimeLeft(int bonusID);
        void SetTemporaryBonusTimeLeft(int bonusID, double timeLeft);
        int GetTemporaryBonusMultiplier(int bonusID);
    }
}
