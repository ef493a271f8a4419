/*
 * Condition names shared by registration and lookup, so both sides use identical string keys.
 */
namespace TelmeRia.Slot.Slot.Slot401.Conditions
{
    public class Slot401ConditionConstants
    {
        public const string IsBaseGameMode = "IsBaseGameMode";
        public const string IsFreeSpinMode = "IsFreeSpinMode";
        public const string FreeSpinIconSplit = "FreeSpinIconSplit";
        public const string IsRespinsMode = "IsRespinsMode";
    }
}
