using IdleCore;
using Xunit;

public class CashTests
{
    [Fact]
    public void OperatorsMakeNewCashAndCompareByValue()
    {
        Cash a = 1500.5;
        Cash b = new Cash(500.5);

        Assert.Equal(2001d, (a + b).Value);
        Assert.Equal(1000d, (a - b).Value);
        Assert.Equal(-1500.5, (-a).Value);
        Assert.Equal(3001d, (a * 2).Value);
        Assert.Equal(1500.5, a.Value);
        Assert.True(a - b == new Cash(1000));
        Assert.True(a != b);
        Assert.True(a != null && null != a);
        Assert.True(a.Equals(new Cash(1500.5)));
        Assert.True(a.HasAmmount(1500.5));
        Assert.False(b.HasAmmount(a));
    }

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
