namespace IdleCore
{
    /// <summary>
    /// The value is the boost's slot in the temporary boosts data.
    /// </summary>
    public enum TemporaryBoostType
    {
        FortuneWheelBoost = 0,
        SpeedUpBoost = 1
    }
}
