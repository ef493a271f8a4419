/*
 * Passes the progress data to each accumulator that accepts Slot237ProgressData states and plays
 * no animation. The synchronous and asynchronous paths do the same work, and the asynchronous one
 * returns an already completed task.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator;
using TelmeRia.Slot.Slot.Slot237.Progress.Accumulator;
using TelmeRia.Slot.Slot.Slot237.Progress.Data;

namespace TelmeRia.Slot.Slot.Slot237.Progress
{
    /// <summary>
    /// Gives every accumulator its step from the progress data (the first of the progress's parts; plays nothing).
    /// </summary>
    public class Slot237AccumulatorStateProgress : IProgress<Slot237ProgressData>
    {
        private readonly IList<ISlot237ProgressAccumulatorProgressData> _accumulators;

        public Slot237AccumulatorStateProgress(IList<ISlot237ProgressAccumulatorProgressData> accumulators)
        {
            _accumulators = accumulators;
        }

        public void SetProgress(Slot237ProgressData data)
        {
            SetStates(data);
        }

        public Task SetProgressAsync(Slot237ProgressData data, CancellationToken token)
        {
            SetStates(data);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Both public methods go through here, so the two paths cannot differ.
        /// </summary>
        private void SetStates(Slot237ProgressData data)
        {
            foreach (var accumulator in _accumulators)
            {
                // Accumulators that do not implement the typed interface for this data are
                // skipped; the pattern match does not throw on them.
                if (accumulator is ISlot237ProgressAccumulator<Slot237ProgressData> stateAccumulator)
                {
                    stateAccumulator.SetProgressState(data);
                }
            }
        }
    }
}
