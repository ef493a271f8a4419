/*
 * Defines string keys for game-state conditions; each constant's value is spelled exactly like its
 * own name, so code may refer to a condition either by the constant or by the same literal text.
 */
namespace TelmeRia.Slot.Slot.Slot384.Conditions
{
    public class Slot384ConditionConstants
    {
        public const string IsBaseGameMode = "IsBaseGameMode";
        public const string IsFreeSpinMode = "IsFreeSpinMode";
        public const string IsFreeSpinsSelection = "IsFreeSpinsSelection";
        public const string IsAnyFreeSpin = "IsAnyFreeSpin";
        public const string IsBonusGame = "IsBonusGame";
        public const string IsBonusGameRecovery = "IsBonusGameRecovery";
        public const string IsFreeSpinsSelectionRecovery = "IsFreeSpinsSelectionRecovery";
        public const string IsFastSpins = "IsFastSpins";
    }
}
