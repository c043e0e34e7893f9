namespace IdleCore
{
    /// <summary>
    /// A cash amount split for display: the number, its unit suffix and the power of ten the suffix
    /// stands for.
    /// </summary>
    public class CashValueString
    {
        public readonly string value;
        public readonly string suffix;
        public readonly string exponent;

        public CashValueString(string value, string suffix, string exponent)
        {
            this.value = value;
            this.suffix = suffix;
            this.exponent = exponent;
        }
    }
}
