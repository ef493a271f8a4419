/*
 * Slot333 condition keys written as literals equal to their identifiers. All seven strings also
 * appear in Slot317ConditionConstants, so the two classes hand out identical values.
 */
namespace TelmeRia.Slot.Slot.Slot333
{
    public static class Slot333ConditionConstants
    {
        public const string IsBaseGameMode = "IsBaseGameMode";
        public const string IsFreeSpinsMode = "IsFreeSpinsMode";
        public const string IsReSpinsMode = "IsReSpinsMode";
        public const string IsFreeSpinsActive = "IsFreeSpinsActive";
        public const string IsFreeSpinsReTriggerActive = "IsFreeSpinsReTriggerActive";
        public const string IsFreeSpinsAndReSpinsEnd = "IsFreeSpinsAndReSpinsEnd";
        public const string IsBonusReelActive = "IsBonusReelActive";
    }
}
