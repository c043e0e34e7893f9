/*
 * Checks how Cash.ValueAsString splits a value into rounded digits, a suffix and a power of ten:
 * 999999 rounds up to "1" with M rather than staying in K, and 1e15 and 2.5e93 reach the
 * two-letter suffixes aa and ba.
 */
using IdleCore;
using Xunit;

public class CashTests
{
    [Theory]
    [InlineData(999.994, "999.99", "", "0")]
    [InlineData(1234567d, "1.23", "M", "6")]
    [InlineData(999999d, "1", "M", "6")]
    [InlineData(-1500d, "-1.5", "K", "3")]
    [InlineData(1e15, "1", "aa", "15")]
    [InlineData(2.5e93, "2.5", "ba", "93")]
    public void ValueAsStringSplitsIntoValueSuffixAndExponent(double value, string shown, string suffix, string exponent)
    {
        CashValueString text = new Cash(value).ValueAsString();

        Assert.Equal((shown, suffix, exponent), (text.value, text.suffix, text.exponent));
    }
}
