/*
 * Names the worker steps of slot 377 as string constants. They cover spin start and stop, win line
 * animations and the footer update. They also cover cash and flying icons, progression restore,
 * pick bonus, and free spin begin, end, recovery and extra counter steps, plus immediate stop,
 * idle and reel update steps.
 */
namespace TelmeRia.Slot.Slot.Slot377.Module
{
    /// <summary>
    /// Every constant is built with nameof, so its value is exactly its own identifier. Renaming a
    /// constant changes the string it holds.
    /// </summary>
    public static class Workers
    {
        public const string SlotStop = nameof(SlotStop);
        public const string CompositeSlotStop = nameof(CompositeSlotStop);
        public const string SlotStart = nameof(SlotStart);
        public const string WinLinesAnimationWorker = nameof(WinLinesAnimationWorker);
        public const string FreeSpinStartWinLinesAnimationWorker = nameof(FreeSpinStartWinLinesAnimationWorker);
        public const string UpdateFooterWorker = nameof(UpdateFooterWorker);
        public const string StopToIdleWorker = nameof(StopToIdleWorker);
        public const string CashIconsWorker = nameof(CashIconsWorker);
        public const string FlyingIconsWorker = nameof(FlyingIconsWorker);
        public const string ProgressionRestoreWorker = nameof(ProgressionRestoreWorker);
        public const string PlayPickBonusCompositeGameWorker = nameof(PlayPickBonusCompositeGameWorker);
        public const string PlayPickBonusGameWorker = nameof(PlayPickBonusGameWorker);
        public const string EndPickBonusWorker = nameof(EndPickBonusWorker);
        public const string EndPickBonusCompositeWorker = nameof(EndPickBonusCompositeWorker);
        /// <summary>
        /// Composite and plain variants are separate names with distinct values. For example,
        /// BeginFreeSpinsCompositeWorker holds "BeginFreeSpinsCompositeWorker" and
        /// BeginFreeSpinsWorker holds "BeginFreeSpinsWorker".
        /// </summary>
        public const string BeginFreeSpinsCompositeWorker = nameof(BeginFreeSpinsCompositeWorker);
        public const string BeginFreeSpinsWorker = nameof(BeginFreeSpinsWorker);
        public const string FreeSpinsEndWorker = nameof(FreeSpinsEndWorker);
        public const string FreeSpinRecoveryWorker = nameof(FreeSpinRecoveryWorker);
        public const string EndFreeSpinsCompositeWorker = nameof(EndFreeSpinsCompositeWorker);
        public const string ExtraFreeSpinCounterWorker = nameof(ExtraFreeSpinCounterWorker);
        /// <summary>
        /// The value follows the identifier's spelling exactly, so ImmediatlyStopWorker holds
        /// "ImmediatlyStopWorker" and any respelling changes the value.
        /// </summary>
        public const string ImmediatlyStopWorker = nameof(ImmediatlyStopWorker);
        public const string FsImmediatlyStopWorker = nameof(FsImmediatlyStopWorker);
        public const string ToIdleWorker = nameof(ToIdleWorker);
        public const string UpdateReelsWorker = nameof(UpdateReelsWorker);
    }
}
