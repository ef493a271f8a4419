/*
 * Immutable number display settings: a digit count, a digit floor, a .NET custom numeric format
 * and a rounding mode. The shared "#,0" format groups thousands and shows no decimals, so 1234567
 * prints as "1,234,567" under an English culture.
 */
using static Slots.Common.Utils.TypeExtensions;

namespace Slots.Common.RewardsCommon
{
    public class NumberDisplayOptions
    {
        /// <summary>
        /// Builds a new instance on each call; Default holds the same values as WithDigits(4) but
        /// is one shared object.
        /// </summary>
        public static NumberDisplayOptions WithDigits(int digits) =>
            new NumberDisplayOptions(digits, 1, "#,0", RoundingMode.None);

        public static readonly NumberDisplayOptions Default =
            new NumberDisplayOptions(4, 1,
                "#,0", RoundingMode.None);

        public int Digits { get; }
        public int DigitsFloor { get; }
        public string Format { get; }
        public RoundingMode RoundingMode { get; }

        public NumberDisplayOptions(int digits, int digitsFloor, string format, RoundingMode roundingMode)
        {
            Digits = digits;
            DigitsFloor = digitsFloor;
            Format = format;
            RoundingMode = roundingMode;
        }
    }
}
