/*
 * Marker message types for the event aggregator. They carry no data, so listeners react to the
 * type alone.
 */
namespace TelmeRia.Shared.Slot.FastSpin.Events
{
    public class FastSpinEvents
    {
        public class SpinButtonClicked
        {
        }

        public class StopButtonClicked
        {
        }

        public class Initialized
        {
        }

        public class Disable
        {
        }
    }
}
