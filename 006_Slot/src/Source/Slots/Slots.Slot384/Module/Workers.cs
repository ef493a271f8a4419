/*
 * Gathers twenty-three string constants whose values exactly match their own field names, giving
 * one shared spelling for each label so that code comparing text can refer to a field instead of
 * retyping the literal.
 */
namespace TelmeRia.Slot.Slot.Slot384.Module
{
    /// <summary>
    /// With no access modifier the class is internal to its assembly, and since it is not static it
    /// can still be instantiated even though it holds only constants.
    /// </summary>
    class Workers
    {
        /// <summary>
        /// Const values are copied into each referencing call site at compile time, so editing a
        /// value requires recompiling the code that uses it.
        /// </summary>
        public const string SlotStart = "SlotStart";
        public const string WinLinesAnimationWorker = "WinLinesAnimationWorker";
        public const string StopToRegularSpin = "StopToRegularSpin";
        public const string UpdateFooterWorker = "UpdateFooterWorker";
        public const string FreeSpinSelectionWorker = "FreeSpinSelectionWorker";
        public const string BeginFreeSpinsWorker = "BeginFreeSpinsWorker";
        public const string BeginFreeSpinsCompositeWorker = "BeginFreeSpinsCompositeWorker";
        public const string FreeSpinsRecoveryCompositeWorker = "FreeSpinsRecoveryCompositeWorker";
        public const string FreeSpinsEndWorker = "FreeSpinsEndWorker";
        public const string EndFreeSpinsCompositeWorker = "EndFreeSpinsCompositeWorker";
        public const string SlotStop = "SlotStop";
        /// <summary>
        /// The value keeps this identifier's spelling exactly; renaming the field alone leaves the
        /// string unchanged.
        /// </summary>
        public const string ExtrFreeSpinsCounterWorker = "ExtrFreeSpinsCounterWorker";
        public const string BowlsRestoreWorker = "BowlsRestoreWorker";
        public const string InitToIdle = "InitToIdle";
        public const string BowlsUpdateWorker = "BowlsUpdateWorker";
        public const string PlayBonusWorker = "PlayBonusWorker";
        public const string BowlsInitWorker = "BowlsInitWorker";
        public const string CompositePlayBonusWorker = "CompositePlayBonusWorker";
        public const string CompositeRestoreBonusWorker = "CompositeRestoreBonusWorker";
        public const string UpdateFooterAfterBonusGameWorker = "UpdateFooterAfterBonusGameWorker";
        public const string CompositeFreeSpinSlotStop = "CompositeFreeSpinSlotStop";
        public const string StopToScatterWorker = "StopToScatterWorker";
        /// <summary>
        /// All values in the class are distinct, so no two labels compare equal.
        /// </summary>
        public const string RegularSpinToIdle = "RegularSpinToIdle";
    }
}
