/*
 * Tells whether a cash amount covers another, with an equal amount counting as enough.
 */
namespace IdleCore
{
    public static class CashExtensions
    {
        public static bool HasAmount(this Cash cash, Cash amount)
        {
            return cash.Value >= amount.Value;
        }
    }
}
