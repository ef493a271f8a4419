/*
 * Names under which Slot377ConditionRegistrar registers its game-specific conditions; lookups must
 * use these exact strings.
 */
namespace TelmeRia.Slot.Slot.Slot377.Conditions
{
    public class Slot377ConditionConstants
    {
        public const string IsBaseGameMode = "IsBaseGameMode";
        public const string IsFreeSpinMode = "IsFreeSpinMode";
        public const string IsFreeSpinSessionInProgress = "IsFreeSpinSessionInProgress";
        public const string IsCashIconsFeature = "IsCashIconsFeature";
        public const string IsPickBonusStart = "IsPickBonusStart";
        public const string IsPickBonus = "IsPickBonus";
        public const string IsPickBonusEnd = "IsPickBonusEnd";
        public const string IsBonusExtraWin = "IsBonusExtraWin";
        public const string IsFirstFreeSpins = "IsFirstFreeSpins";
        public const string IsExtraWinOutsideFreeSpins = "IsExtraWinOutsideFreeSpins";
        public const string IsFreeSpinRecovery = "IsFreeSpinRecovery";

        /// <summary>
        /// These two are static, non-readonly fields rather than constants. They are read at run
        /// time and cannot appear where a compile-time constant is required, such as switch case
        /// labels.
        /// </summary>
        public static string IsLastFreeSpinOnRestore = "IsLastFreeSpinOnRestore";
        public static string IsNextSpinFreeSpin = "IsNextSpinFreeSpin";
    }
}
