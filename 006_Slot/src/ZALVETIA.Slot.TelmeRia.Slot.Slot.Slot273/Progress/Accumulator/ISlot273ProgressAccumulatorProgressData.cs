using TelmeRia.Slot.Slot.Slot237.Progress.Accumulator;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot273.Progress.Accumulator
{
    /// <summary>A progress accumulator (chest) of Slot273: the Slot237 one, which also dims while not in play.</summary>
    public interface ISlot273ProgressAccumulatorProgressData : ISlot237ProgressAccumulatorProgressData
    {
        AbstractIntervalAction GetDimmedAction();
    }
}
