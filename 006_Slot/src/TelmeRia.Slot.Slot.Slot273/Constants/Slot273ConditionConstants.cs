/*
 * Condition names for Slot273: free-spins layouts from 5x3 through 5x6, a minimum feature bet,
 * bonus and free-spins recovery, and bonus-to-extra-win. Because they use nameof, each value
 * equals its name.
 */
namespace TelmeRia.Slot.Slot.Slot273
{
    public static class Slot273ConditionConstants
    {
        public const string IsFreeSpins5x3 = nameof(IsFreeSpins5x3);
        public const string IsFreeSpins5x4 = nameof(IsFreeSpins5x4);
        public const string IsFreeSpins5x5 = nameof(IsFreeSpins5x5);
        public const string IsFreeSpins5x6 = nameof(IsFreeSpins5x6);
        public const string MinimumFeatureBet = nameof(MinimumFeatureBet);
        public const string IsBonusAndFreeSpinsRecovery = nameof(IsBonusAndFreeSpinsRecovery);
        public const string BonusToExtraWin = nameof(BonusToExtraWin);
    }
}
