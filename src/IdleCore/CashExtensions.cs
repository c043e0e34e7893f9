namespace IdleCore
{
    public static class CashExtensions
    {
        public static bool HasAmmount(this Cash cash, Cash amount)
        {
            return cash.Value >= amount.Value;
        }
    }
}
