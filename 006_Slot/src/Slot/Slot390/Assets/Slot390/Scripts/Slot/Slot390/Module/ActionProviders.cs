/*
 * Declares string constants, each equal to its own identifier through nameof, naming the regular
 * stop, regular and free spin starts, and re-spin start and stop.
 */
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot390.Module
{
    internal class ActionProviders
    {
        public const string RegularStopActionProvider = nameof(RegularStopActionProvider);
        public const string StartRegularSpin = nameof(StartRegularSpin);
        public const string StartFreeSpin = nameof(StartFreeSpin);
        public const string ReSpinStart = nameof(ReSpinStart);
        public const string ReSpinStop = nameof(ReSpinStop);
    }
}
