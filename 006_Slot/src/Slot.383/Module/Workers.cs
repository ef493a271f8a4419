/*
 * Names two slot 383 worker steps as strings that equal their own identifiers through nameof.
 */
namespace TelmeRia.Slot.Slot.Slot383.Module
{
    public static class Workers
    {
        public const string UpdateFooterWorker = nameof(UpdateFooterWorker);
        public const string RegularSpinToIdleWorker = nameof(RegularSpinToIdleWorker);
    }
}
