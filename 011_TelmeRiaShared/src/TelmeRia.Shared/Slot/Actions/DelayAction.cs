/*
 * Interval action that does nothing for the given duration, used as a plain wait step.
 */
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Actions
{
    public class DelayAction : EmptyIntervalAction
    {
        public DelayAction(float duration)
            :base(duration)
        {
        }
    }
}
