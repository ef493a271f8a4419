/*
 * Condition name keys for Slot356, each string equal to its constant's name through nameof, so
 * renaming a constant also changes its key.
 */
namespace TelmeRia.Slot.Slot.Slot356.Conditions
{
    internal static class Slot356ConditionConstants
    {
        public const string IsWhiteReSpins = nameof(IsWhiteReSpins);
        public const string IsAnyRsWithoutStart = nameof(IsAnyRsWithoutStart);

        /// <summary>
        /// Position and full-line checks, each with a double and a single respin variant.
        /// </summary>
        public const string IsIconExistsOnPositionDoubleRs = nameof(IsIconExistsOnPositionDoubleRs);
        public const string IsLineFullForDoubleRs = nameof(IsLineFullForDoubleRs);
        public const string IsIconExistsOnPositionSingleRs = nameof(IsIconExistsOnPositionSingleRs);
        public const string IsLineFullForSingleRs = nameof(IsLineFullForSingleRs);

        public const string IsDoubleReSpins = nameof(IsDoubleReSpins);

        public const string IsRegularReSpins = nameof(IsRegularReSpins);

        public const string IsDoubleReSpinsRecovery = nameof(IsDoubleReSpinsRecovery);

        /// <summary>
        /// Per-slot fill checks for the left and right slots, plus the mega jackpot win check.
        /// </summary>
        public const string IsCurrentLeftSlotFilled = nameof(IsCurrentLeftSlotFilled);
        public const string IsCurrentRightSlotFilled = nameof(IsCurrentRightSlotFilled);
        public const string IsMegaJackpotWin = nameof(IsMegaJackpotWin);

        /// <summary>
        /// Left and right variants of the not-filled-with-first-filled-spin check.
        /// </summary>
        public const string IsNotFilledWithFirstFilledSpinLeftSlot = nameof(IsNotFilledWithFirstFilledSpinLeftSlot);
        public const string IsNotFilledWithFirstFilledSpinRightSlot = nameof(IsNotFilledWithFirstFilledSpinRightSlot);

        /// <summary>
        /// General respin checks: any respin and respin end.
        /// </summary>
        public const string IsAnyRs = nameof(IsAnyRs);
        public const string IsRsEnd = nameof(IsRsEnd);
    }
}
