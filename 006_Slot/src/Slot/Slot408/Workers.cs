/*
 * Holds twenty string constants and nothing else, each value spelled exactly like its member name,
 * so code can name these items by a fixed key.
 */
namespace TelmeRia.Slot.Slot.Slot408.Module
{
    internal class Workers
    {
        /// <summary>
        /// Because these are const, every referencing call site gets a copy of the value when it is
        /// compiled, so a changed value only takes effect where that code is rebuilt.
        /// </summary>
        public const string SlotStart = "SlotStart";
        public const string FsSlotStart = "FsSlotStart";
        public const string WinLinesAnimationWorker = "WinLinesAnimationWorker";
        public const string StopToRegularSpin = "StopToRegularSpin";
        public const string SlotStop = "SlotStop";
        public const string RegularSpinToIdle = "RegularSpinToIdle";
        public const string UpdateFooterWorker = "UpdateFooterWorker";
        public const string UpdateProgressionWorker = "UpdateProgressionWorker";
        public const string FlyIconsWorker = "FlyIconsWorker";
        public const string StopToScatterWorker = "StopToScatterWorker";
        public const string NudgeWorker = "NudgeWorker";
        public const string BeginFreeSpinsWorker = "BeginFreeSpinsWorker";
        /// <summary>
        /// The composite and plain names, such as BeginFreeSpinsWorker and
        /// BeginFreeSpinsCompositeWorker, are separate keys with different values.
        /// </summary>
        public const string BeginFreeSpinsCompositeWorker = "BeginFreeSpinsCompositeWorker";
        public const string FreeSpinRecoveryWorker = "FreeSpinRecoveryWorker";
        public const string FreeSpinCompositeRecoveryWorker = "FreeSpinCompositeRecoveryWorker";
        public const string StopToFreeSpinsCompositeWorker = "StopToFreeSpinsCompositeWorker";
        public const string EndFreeSpinsCompositeWorker = "EndFreeSpinsCompositeWorker";
        public const string FreeSpinsEndWorker = "FreeSpinsEndWorker";
        public const string JackpotPopupsWorker = "JackpotPopupsWorker";
        public const string FsExpandingWildsWorker = "FsExpandingWildsWorker";
    }
}
