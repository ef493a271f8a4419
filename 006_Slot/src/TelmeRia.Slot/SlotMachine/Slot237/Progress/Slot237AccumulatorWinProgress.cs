/*
 * Plays the win animation of every accumulator that currently reports a win state, all together,
 * on the frame pulse. Only the async path does any work; the data argument is not read.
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
    public class Slot237AccumulatorWinProgress : IProgress<Slot237ProgressData>
    {
        private readonly IList<ISlot237ProgressAccumulatorProgressData> _accumulators;
        private readonly IFramePulse _pulse;

        public Slot237AccumulatorWinProgress(IList<ISlot237ProgressAccumulatorProgressData> accumulators, IFramePulse pulse)
        {
            _accumulators = accumulators;
            _pulse = pulse;
        }

        /// <summary>
        /// Left empty; callers must use SetProgressAsync to get the win animations.
        /// </summary>
        public void SetProgress(Slot237ProgressData data)
        {
        }

        public Task SetProgressAsync(Slot237ProgressData data, CancellationToken token)
        {
            var animations = new List<AbstractIntervalAction>();
            foreach (var accumulator in _accumulators)
            {
                // Accumulators not in the win state add nothing, so only winners animate.
                if (accumulator.IsWinState)
                {
                    animations.Add(accumulator.GetWinAction());
                }
            }
            var action = new ParallelInterval(animations);
            // The returned task follows the combined action and is given the caller's token.
            return _pulse.StartActionAsync(action, token);
        }
    }
}
