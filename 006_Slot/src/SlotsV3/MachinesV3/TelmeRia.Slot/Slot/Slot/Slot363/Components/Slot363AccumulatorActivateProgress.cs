/*
 * Restarts the accumulator progress display: each eligible accumulator plays its reset action and
 * then its activate action, and all accumulators run together. The result is started on the frame
 * pulse with the caller's token. During free spins, the accumulator whose Index is 3 is left out.
 */
namespace TelmeRia.Slot.Slot.Slot363.Components
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using TelmeRia.Slot.Common.Infra;
    using TelmeRia.Slot.Slot.Slot237.Progress;
    using TelmeRia.Slot.Slot.Slot237.Progress.Accumulator;
    using TelmeRia.Slot.Slot.Slot237.Progress.Data;
    using Monosyne;
    using Monosyne.Actions.Interval;
    using Monosyne.Ext;

    public class Slot363AccumulatorActivateProgress : Slot237AccumulatorActivateProgress
    {
        private readonly ISlotStateProvider _slotStateProvider;

        public Slot363AccumulatorActivateProgress(IList<ISlot237ProgressAccumulatorProgressData> accumulators, IFramePulse pulse, ISlotStateProvider slotStateProvider) : base(accumulators, pulse)
        {
            _slotStateProvider = slotStateProvider;
        }

        public override Task SetProgressAsync(Slot237ProgressData data, CancellationToken token)
        {
            var actions = new List<AbstractIntervalAction>();

            // Outside free spins every accumulator is processed; during free spins the one with
            // Index 3 is excluded.
            var accumulatorsForProcessing = !_slotStateProvider.IsFreespins 
                ? _accumulators
                : _accumulators
                    .Where(a => a.Index != 3)
                    .ToList();

            foreach (var accumulator in accumulatorsForProcessing)
            {
                // Accumulators already in a win state are skipped, so their win display is not
                // reset.
                if (!accumulator.IsWinState)
                {
                    // Each accumulator runs reset then activate in sequence; the parallel group
                    // below runs all of these sequences together.
                    actions.Add(new SequenceInterval(accumulator.GetResetAction(), accumulator.GetActivateAction()));
                }
            }

            var action = new ParallelInterval(actions);

            return _pulse.StartActionAsync(action, token);
        }
    }
}
