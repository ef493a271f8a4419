/*
 * Applies the progress data to every accumulator. When played, it also gathers the update action
 * of each accumulator that then reports a changed state into one parallel action run on the frame
 * pulse. SetProgress applies the same states without any animation.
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
    /// Takes every accumulator to the step the progress data gives; played, the accumulators whose step changed show
    /// their update animation.
    /// </summary>
    public class Slot237AccumulatorUpdateProgress : IProgress<Slot237ProgressData>
    {
        protected readonly IList<ISlot237ProgressAccumulatorProgressData> _accumulators;
        protected readonly IFramePulse _pulse;

        public Slot237AccumulatorUpdateProgress(IList<ISlot237ProgressAccumulatorProgressData> accumulators, IFramePulse pulse)
        {
            _accumulators = accumulators;
            _pulse = pulse;
        }

        public virtual void SetProgress(Slot237ProgressData data)
        {
            foreach (var accumulator in _accumulators)
            {
                accumulator.SetProgressState(data);
            }
        }

        public virtual Task SetProgressAsync(Slot237ProgressData data, CancellationToken token)
        {
            var actions = new List<AbstractIntervalAction>();

            foreach (var accumulator in _accumulators)
            {
                // The state is set first because IsUpdatedState is read straight after it, for
                // this same data.
                accumulator.SetProgressState(data);

                // Only accumulators whose step changed animate; the others take the new state
                // silently.
                if (accumulator.IsUpdatedState)
                {
                    actions.Add(accumulator.GetUpdateAction());
                }
            }

            // If no accumulator changed, the parallel action has no children.
            var action = new ParallelInterval(actions);

            return _pulse.StartActionAsync(action, token);
        }
    }
}
