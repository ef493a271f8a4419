/*
 * String keys under which this slot's conditions are requested from a condition provider; each
 * value equals its member name.
 */
namespace TelmeRia.Slot.Slot.Slot348
{
    public static class Slot348ConditionConstants
    {
        public const string IsSpinProgressActive = "IsSpinProgressActive";

        public const string IsProgressionComplete = "IsProgressionComplete";

        public const string IsFreeSpinsRecovery = "IsFreeSpinsRecovery";

        public const string IsWalkingIconsFeature = "IsWalkingIconsFeature";

        public const string IsAnimateWalkingIcons = "IsAnimateWalkingIcons";

        public const string IsReSpinsStart = "IsReSpinsStart";

        public const string IsReSpins = "IsReSpins";

        public const string IsReSpinsRecovery = "IsReSpinsRecovery";

        public const string IsReSpinsFeature = "IsReSpinsFeature";

        public const string IsBaseGameWithTriggers = "IsBaseGameWithTriggers";

        public const string IsReSpinsStartEnd = "IsReSpinsStartEnd";

        /// <summary>
        /// These two keys are static fields, not constants, so they cannot appear where C# needs a
        /// compile-time constant, such as switch case labels or attribute arguments.
        /// </summary>
        public static string IsRegularSpinWithRsStart = "IsRegularSpinWithRsStart";

        public static string BeginRsNoExtraWin = "BeginRsNoExtraWin";
    }
}
