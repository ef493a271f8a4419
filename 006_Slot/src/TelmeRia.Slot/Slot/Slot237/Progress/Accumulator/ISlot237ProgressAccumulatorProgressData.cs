using TelmeRia.Slot.Slot.Slot237.Progress.Data;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot237.Progress.Accumulator
{
    /// <summary>A progress accumulator (chest) of Slot237: its index, wild id, win state and the animations of its steps.</summary>
    public interface ISlot237ProgressAccumulatorProgressData
    {
        int Index { get; }
        int WildId { get; }
        bool IsWinState { get; }
        bool IsUpdatedState { get; }
        AbstractIntervalAction GetActivateAction();
        AbstractIntervalAction GetWinAction();
        AbstractIntervalAction GetUpdateAction();
        AbstractIntervalAction GetResetAction();
        void SetProgressState(Slot237ProgressData data);
    }

    /// <summary>An accumulator that takes its step from the progress data of a response.</summary>
    public interface ISlot237ProgressAccumulator<TData>
    {
        void SetProgressState(TData data);
    }
}
