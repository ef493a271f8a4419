/*
 * Builds one parallel action in which each accumulator not in its win state plays its reset action
 * followed by its activate action, and runs it on the frame pulse. SetProgress does nothing, so
 * this progress only has an effect when it is played asynchronously.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator;
using TelmeRia.Slot.Slot.Slot237.Progress.Accumulator;
using TelmeRia.Slot.Slot.Slot237.Progress.Data;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot237.Progress
{
    /// <summary>
    /// Plays the activation of every accumulator that is not won (its reset, then its activation).
    /// </summary>
    public class Slot237AccumulatorActivateProgress : IProgress<Slot237ProgressData>
    {
        protected readonly IList<ISlot237ProgressAccumulatorProgressData> _accumulators;
        protected readonly IFramePulse _pulse;

        public Slot237AccumulatorActivateProgress(IList<ISlot237ProgressAccumulatorProgressData> accumulators, IFramePulse pulse)
        {
            _accumulators = accumulators;
            _pulse = pulse;
        }

        public virtual void SetProgress(Slot237ProgressData data)
        {
        }

        public virtual Task SetProgressAsync(Slot237ProgressData data, CancellationToken token)
        {
            var actions = new List<AbstractIntervalAction>();

            foreach (var accumulator in _accumulators)
            {
                // Won accumulators are skipped and keep their look; if every accumulator is won,
                // the action list stays empty.
                if (!accumulator.IsWinState)
                {
                    // Reset comes first in the sequence, so activation always starts from the
                    // reset state.
                    actions.Add(new SequenceInterval(accumulator.GetResetAction(), accumulator.GetActivateAction()));
                }
            }

            var action = new ParallelInterval(actions);

            // The returned task is the pulse's run of the whole action with the caller's token.
            return _pulse.StartActionAsync(action, token);
        }
    }
}
