/*
 * Condition keys for the base game, free spins, re-spins and giant reel re-spins modes, for free
 * spins activity and retrigger, and for the joint end of free spins and re-spins. Each value
 * equals its identifier through nameof.
 */
namespace TelmeRia.Slot.Slot.Slot305.Conditions
{
    internal static class Slot305ConditionConstants
    {
        public const string IsBaseGameMode = nameof(IsBaseGameMode);
        public const string IsFreeSpinsMode = nameof(IsFreeSpinsMode);

        public const string IsReSpinsMode = nameof(IsReSpinsMode);
        public const string IsReSpinsGiantReelMode = nameof(IsReSpinsGiantReelMode);

        public const string IsFreeSpinsActive = nameof(IsFreeSpinsActive);
        public const string IsFreeSpinsReTriggerActive = nameof(IsFreeSpinsReTriggerActive);

        public const string IsFreeSpinsAndReSpinsEnd = nameof(IsFreeSpinsAndReSpinsEnd);
    }
}
