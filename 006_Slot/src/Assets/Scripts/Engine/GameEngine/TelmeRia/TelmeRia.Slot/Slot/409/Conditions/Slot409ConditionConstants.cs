/*
 * Defines string keys for mode, grid and per-side slot-state checks. Each value is spelled exactly
 * like its constant's name, so callers can use a compile-time name instead of repeating the
 * literal.
 */
namespace TelmeRia.Slot.Slot.Slot409.Conditions
{
    public class Slot409ConditionConstants
    {
        public const string IsFreeSpinMode = "IsFreeSpinMode";
        public const string IsRegularRsMode = "IsRegularRsMode";
        public const string IsDoubleRsMode = "IsDoubleRsMode";
        
        public const string IsFreeSpinsStart = "IsFreeSpinsStart";
        public const string IsAnyRsWithoutStart = "IsAnyRsWithoutStart";
        
        public const string IsSingleRsGridMode = "IsSingleRsGridMode";
        public const string IsDoubleRsGridMode = "IsDoubleRsGridMode";
        
        /// <summary>
        /// Each side-specific key has a Left and a Right twin that differ only in that word, and
        /// the two must stay spelled the same way.
        /// </summary>
        public const string IsCurrentLeftSlotFinished = "IsCurrentLeftSlotFinished";
        public const string IsCurrentRightSlotFinished = "IsCurrentRightSlotFinished";
        
        public const string IsNotFinishedWithFirstFinishedSpinLeftSlot = "IsNotFinishedWithFirstFinishedSpinLeftSlot";
        public const string IsNotFinishedWithFirstFinishedSpinRightSlot = "IsNotFinishedWithFirstFinishedSpinRightSlot";
    }
}
