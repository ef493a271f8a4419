/*
 * Extends the Slot237 progress accumulator for TData with an interval action for a dimmed state.
 */
using TelmeRia.Slot.Slot.Slot237.Progress.Accumulator;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot273.Progress.Accumulator
{
    public interface ISlot273ProgressAccumulator<TData> : ISlot237ProgressAccumulator<TData>
    {
        AbstractIntervalAction GetDimmedAction();
    }
}
