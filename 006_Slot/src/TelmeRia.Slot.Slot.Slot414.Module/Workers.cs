/*
 * Worker names for the Slot414 module as nameof string constants. The class shares the name
 * Workers with the Slot393 and Slot390 classes, so code that imports more than one of those
 * namespaces must qualify the name.
 */
namespace TelmeRia.Slot.Slot.Slot414.Module
{
    public static class Workers
    {
        public const string SlotStop = nameof(SlotStop);
        public const string SlotStart = nameof(SlotStart);
        public const string WinLinesAnimationWorker = nameof(WinLinesAnimationWorker);

        public const string FreeSpinsEndWorker = nameof(FreeSpinsEndWorker);

        public const string FreeSpinRecoveryWorker = nameof(FreeSpinRecoveryWorker);

        public const string EndFreeSpinsCompositeWorker =
            nameof(EndFreeSpinsCompositeWorker);

        public const string BeginFreeSpinsCompositeWorker =
            nameof(BeginFreeSpinsCompositeWorker);

        public const string ProgressionWorker = nameof(ProgressionWorker);

        public const string ProgressionWinlineWorker =
            nameof(ProgressionWinlineWorker);

        public const string ProgressionRestoreWorker =
            nameof(ProgressionRestoreWorker);

        /// <summary>
        /// The only entry not found in the Slot393 Workers, which otherwise holds the same ten
        /// names.
        /// </summary>
        public const string FreeSpinsSlotSwitcherWorker =
            nameof(FreeSpinsSlotSwitcherWorker);
    }
}
