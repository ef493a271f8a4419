/*
 * Condition keys for Slot321, each equal to its identifier through nameof. IsFirstFreeSpins and
 * IsLastFreeSpins are separate keys from IsFreeSpins, so each of the three can be checked on its
 * own.
 */
namespace TelmeRia.Slot.Slot.Slot321.Conditions
{
    /// <summary>
    /// Service for slot321 conditions.
    /// </summary>
    public static class Slot321ConditionConstants
    {
        public const string IsCashFalls = nameof(IsCashFalls);
        public const string IsFreeSpins = nameof(IsFreeSpins);
        public const string IsFirstFreeSpins = nameof(IsFirstFreeSpins);
        public const string IsLastFreeSpins = nameof(IsLastFreeSpins);
        public const string HasBananaFall = nameof(HasBananaFall);
        public const string HasWinLines = nameof(HasWinLines);
    }
}
