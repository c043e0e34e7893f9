namespace IdleCore
{
    /// <summary>
    /// Two upgrade kinds; UpgradeInfo serializes this field, so the numbers matter.
    /// </summary>
    public enum UpgradeType
    {
        BuildingIncomeUpgrade = 0,
        CashIncomeUpgrade = 1
    }
}
