namespace IdleCore
{
    public static class CoreConstants
    {
        /// <summary>
        /// One slot per TemporaryBoostType.
        /// </summary>
        public const int TEMPORARY_BOOSTS_COUNT = 2;
    }
}
