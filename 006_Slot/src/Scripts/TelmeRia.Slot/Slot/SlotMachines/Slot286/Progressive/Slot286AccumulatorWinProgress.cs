/*
 * Plays the win of each accumulator that is in its win state. SetProgress jumps straight to the
 * awarded state, while SetProgressAsync collects each winning accumulator's win action and runs
 * them together on the frame pulse. Neither method reads the progress data argument.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator;
using TelmeRia.Slot.Slot.Slot237.Progress.Data;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot286.Progressive
{
    public class Slot286AccumulatorWinProgress : IProgress<Slot237ProgressData>
    {
        private readonly IList<Slot286ProgressAccumulator> _accumulators;
        private readonly IFramePulse _pulse;

        public Slot286AccumulatorWinProgress(IList<Slot286ProgressAccumulator> accumulators, IFramePulse pulse)
        {
            _accumulators = accumulators;
            _pulse = pulse;
        }

        public void SetProgress(Slot237ProgressData data)
        {
            foreach (var progressAccumulator in _accumulators)
            {
                if (progressAccumulator.IsWinState)
                {
                    progressAccumulator.SetAwardedState();
                }
            }
        }

        public Task SetProgressAsync(Slot237ProgressData data, System.Threading.CancellationToken token)
        {
            var actions = new List<AbstractIntervalAction>();
            foreach (var progressAccumulator in _accumulators)
            {
                if (progressAccumulator.IsWinState)
                {
                    actions.Add(progressAccumulator.GetWinAction());
                }
            }

            // All win actions run in parallel, so the task ends when the longest one finishes or
            // the token cancels it.
            return _pulse.StartActionAsync(new ParallelInterval(actions), token);
        }
    }
}
