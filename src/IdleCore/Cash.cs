/*
 * Wraps a double cash amount in a reference type with arithmetic, value equality and a display
 * split. The operators always return a new Cash and leave their operands unchanged, though Value
 * itself stays settable. ValueAsString climbs powers of a thousand, and GetSuffix names the tier
 * it reached: first from the fixed table, then with two letters.
 */
using System;
using System.Globalization;

namespace IdleCore
{
    /// <summary>
    /// An amount of in-game cash. Two amounts are equal when their values are equal.
    /// </summary>
    public class Cash
    {
        /// <summary>
        /// The index is the tier, the number of thousands divided out; tier 0 has no suffix.
        /// </summary>
        private static readonly string[] NamedSuffixes = { "", "K", "M", "B", "T" };
        private const int LETTERS_COUNT = 26;

        public double Value { get; set; }

        public Cash(double value)
        {
            Value = value;
        }

        public static implicit operator Cash(double value)
        {
            return new Cash(value);
        }

        public static Cash operator +(Cash a, Cash b)
        {
            return new Cash(a.Value + b.Value);
        }

        public static Cash operator -(Cash a, Cash b)
        {
            return new Cash(a.Value - b.Value);
        }

        public static Cash operator -(Cash a)
        {
            return new Cash(-a.Value);
        }

        public static Cash operator *(Cash a, double b)
        {
            return new Cash(a.Value * b);
        }

        public static bool operator ==(Cash a, Cash b)
        {
            // ReferenceEquals and "is null" are used because == here would call this operator
            // again.
            if (ReferenceEquals(a, b))
            {
                return true;
            }

            if (a is null || b is null)
            {
                return false;
            }

            return a.Value == b.Value;
        }

        public static bool operator !=(Cash a, Cash b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            return obj is Cash other && Value == other.Value;
        }

        public override int GetHashCode()
        {
            // Hashes the same double that Equals compares, so equal amounts share a hash code.
            return Value.GetHashCode();
        }

        /// <summary>
        /// Splits the amount into thousands: 1234567 gives value "1.23", suffix "M" and exponent
        /// "6". After T the suffixes run aa, ab, ... az, ba, ...
        /// </summary>
        public CashValueString ValueAsString()
        {
            int tier = 0;
            double shownValue = Math.Round(Value, 2);

            // Each pass divides the original Value by a larger power, not the previous result, so
            // rounding does not pile up. Rounding can carry into the next tier: 999999 gives 1000
            // at tier 1, so the loop goes on to 1 at tier 2, shown as "1", "M", "6".
            while (Math.Abs(shownValue) >= 1000d)
            {
                tier++;
                shownValue = Math.Round(Value / Math.Pow(1000d, tier), 2);
            }

            return new CashValueString(
                shownValue.ToString("0.##", CultureInfo.InvariantCulture),
                GetSuffix(tier),
                (tier * 3).ToString(CultureInfo.InvariantCulture));
        }

        private static string GetSuffix(int tier)
        {
            if (tier < NamedSuffixes.Length)
            {
                return NamedSuffixes[tier];
            }

            // Tier 5 gives index 0, "aa"; tier 31 gives index 26, "ba".
            int letterIndex = tier - NamedSuffixes.Length;
            char first = (char)('a' + letterIndex / LETTERS_COUNT);
            char second = (char)('a' + letterIndex % LETTERS_COUNT);
            return new string(new[] { first, second });
        }
    }
}
