/*
 * State name keys for scatter counters, the re-spin trigger and the re-spin feature, each equal to
 * its identifier through nameof.
 */
namespace TelmeRia.Slot.Slot.Slot290.StateMachine
{
    public static class Slot290States
    {
        public const string ScatterCounters = nameof(ScatterCounters);
        public const string ReSpinTrigger = nameof(ReSpinTrigger);
        public const string ReSpinFeature = nameof(ReSpinFeature);
    }
}
