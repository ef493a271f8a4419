/*
 * String keys for two calculators and two anticipation configs. Each value comes from nameof, so
 * it equals its identifier, and renaming a constant changes the key.
 */
namespace TelmeRia.Slot.Slot.Slot309.Anticipation
{
    public static class Slot309Constants
    {
        public const string ScatterCalculator = nameof(ScatterCalculator);
        public const string CashIconCalculator = nameof(CashIconCalculator);

        public const string RegularAnticipationConfig = nameof(RegularAnticipationConfig);
        public const string SuperFreeSpinsAnticipationConfig = nameof(SuperFreeSpinsAnticipationConfig);
    }
}
