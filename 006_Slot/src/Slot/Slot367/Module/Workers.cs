/*
 * String keys for Slot367 workers, each value equal to its constant name, grouped into slot start
 * and stop, free spins start, end and recovery, and progression.
 */
namespace TelmeRia.Slot.Slot.Slot367.Module
{
    public static class Workers
    {
        public const string SlotStop = "SlotStop";
        public const string SlotStart = "SlotStart";
        public const string WinLinesAnimationWorker = "WinLinesAnimationWorker";

        public const string FreeSpinsEndWorker = "FreeSpinsEndWorker";
        public const string FreeSpinRecoveryWorker = "FreeSpinRecoveryWorker";
        public const string EndFreeSpinsCompositeWorker = "EndFreeSpinsCompositeWorker";
        public const string BeginFreeSpinsCompositeWorker = "BeginFreeSpinsCompositeWorker";

        /// <summary>
        /// Progression keys for the main, winline and restore workers.
        /// </summary>
        public const string ProgressionWorker = "ProgressionWorker";
        public const string ProgressionWinlineWorker = "ProgressionWinlineWorker";
        public const string ProgressionRestoreWorker = "ProgressionRestoreWorker";
    }
}
