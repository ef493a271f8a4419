/*
 * String keys whose values equal their own names through nameof, so renaming a constant also
 * changes the key it holds; for example IsFreeSpinMode holds "IsFreeSpinMode".
 */
namespace TelmeRia.Slot.Slot.Slot366.Conditions
{
    public class Slot366ConditionConstants
    {
        public const string IsBaseGameMode = nameof(IsBaseGameMode);
        public const string IsFreeSpinMode = nameof(IsFreeSpinMode);
        public const string IsSingleRespinsMode = nameof(IsSingleRespinsMode);
        public const string IsDoubleRespinsMode = nameof(IsDoubleRespinsMode);
        public const string IsFirstFreeSpins = nameof(IsFirstFreeSpins);
        public const string IsNotReSpinsStart = nameof(IsNotReSpinsStart);
    }
}
