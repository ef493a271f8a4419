/*
 * Internal condition keys for Slot317, written as string literals that match their identifiers, so
 * renaming a constant keeps its value. Slot333ConditionConstants repeats seven of these strings;
 * only IsAnyRs is found here alone.
 */
namespace TelmeRia.Slot.Slot.Slot317.Conditions
{
    /// <summary>
    /// Slot317 conditions.
    /// </summary>
    internal static class Slot317ConditionConstants
    {
        public const string IsBaseGameMode = "IsBaseGameMode";
        public const string IsFreeSpinsMode = "IsFreeSpinsMode";
        public const string IsReSpinsMode = "IsReSpinsMode";

        public const string IsFreeSpinsActive = "IsFreeSpinsActive";
        public const string IsFreeSpinsReTriggerActive = "IsFreeSpinsReTriggerActive";

        public const string IsFreeSpinsAndReSpinsEnd = "IsFreeSpinsAndReSpinsEnd";

        public const string IsBonusReelActive = "IsBonusReelActive";
        public const string IsAnyRs = "IsAnyRs";
    }
}
