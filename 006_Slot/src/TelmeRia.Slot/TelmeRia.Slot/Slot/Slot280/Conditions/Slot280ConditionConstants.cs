/*
 * Holds string keys for condition checks, grouped as frame entries, base game and free spins
 * entries, super free spins entries, re-spin feature entries and a good fortune entry. Each value
 * comes from nameof, so it equals its own identifier.
 */
namespace TelmeRia.Slot.Slot.Slot280.Conditions
{
    /// <summary>
    /// Renaming any constant here also changes its string value, so any lookup that matches these
    /// keys as text must change with it.
    /// </summary>
    internal static class Slot280ConditionConstants
    {
        public const string IsFrameAvailable = nameof(IsFrameAvailable);
        public const string IsFirstTimeOpened = nameof(IsFirstTimeOpened);

        public const string IsBaseGame = nameof(IsBaseGame);
        public const string IsFreeSpinsActive = nameof(IsFreeSpinsActive);
        public const string IsFreeSpinsAndReSpinsEnd = nameof(IsFreeSpinsAndReSpinsEnd);

        public const string IsSuperFreeSpinsStarted = nameof(IsSuperFreeSpinsStarted);
        public const string IsSuperFreeSpinsActive = nameof(IsSuperFreeSpinsActive);
        public const string IsSuperFreeSpinsEnded = nameof(IsSuperFreeSpinsEnded);

        public const string IsBonusRecoveryToEndReSpins = nameof(IsBonusRecoveryToEndReSpins);
        public const string Is5IconsRespinFeatureActive = nameof(Is5IconsRespinFeatureActive);
        public const string Is5IconsRespinFeatureEnd = nameof(Is5IconsRespinFeatureEnd);

        public const string IsGoodFortune = nameof(IsGoodFortune);
    }
}
