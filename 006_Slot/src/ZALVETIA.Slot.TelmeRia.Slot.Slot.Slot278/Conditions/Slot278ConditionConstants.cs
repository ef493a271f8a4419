/*
 * Condition names for Slot278 covering super free spins and respins, any super feature, wild
 * multipliers, average bet recovery, jackpot use and update, progress updates on feature start and
 * end, and bonus without extra win. Literals and nameof alike make each value equal its constant's
 * name.
 */
namespace TelmeRia.Slot.Slot.Slot278.Conditions
{
    public static class Slot278ConditionConstants
    {
        public const string IsSuperFreeSpins = nameof(IsSuperFreeSpins);
        /// <summary>
        /// This is written as a literal rather than with nameof, so renaming the constant would
        /// leave the string value unchanged.
        /// </summary>
        public const string ReplaceFreeSpinsWilds = "ReplaceFreeSpinsWilds";
        public const string IsWildMultipliersActive = "IsWildMultipliersActive";
        public const string IsAverageBetRecovery = nameof(IsAverageBetRecovery);
        public const string IsSuperReSpin = nameof(IsSuperReSpin);
        public const string IsAnySuperFeature = nameof(IsAnySuperFeature);
        public const string IsAnySuperFeatureStart = nameof(IsAnySuperFeatureStart);
        public const string IsProgressUpdateOnFeatureStart = nameof(IsProgressUpdateOnFeatureStart);
        public const string IsProgressUpdateOnFeatureEnd = nameof(IsProgressUpdateOnFeatureEnd);
        public const string IsUseAverageBetForJackpots = "IsUseAverageBetForJackpots";
        public const string IsBonusWithoutExtraWin = nameof(IsBonusWithoutExtraWin);
        public const string JackpotUpdate = nameof(JackpotUpdate);
    }
}
