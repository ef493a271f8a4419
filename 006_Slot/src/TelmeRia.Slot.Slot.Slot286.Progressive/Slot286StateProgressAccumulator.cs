/*
 * A progress sink that passes spin progress data to every chest accumulator. SetProgress refreshes
 * each accumulator, then starts every reset action followed by every init action on the frame
 * pulse, without awaiting any of them. SetProgressAsync only records the progress state and
 * returns a completed task that honours the token.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator;
using TelmeRia.Slot.Slot.Slot237.Progress.Data;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Slots.Common.Helpers;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot286.Progressive
{
    public class Slot286StateProgressAccumulator : IProgress<Slot237ProgressData>
    {
        protected readonly IList<Slot286ProgressAccumulator> _accumulators;
        protected readonly IFramePulse _pulse;

        public Slot286StateProgressAccumulator(IList<Slot286ProgressAccumulator> accumulators, IFramePulse pulse)
        {
            _accumulators = accumulators;
            _pulse = pulse;
        }

        public virtual void SetProgress(Slot237ProgressData data)
        {
            _accumulators.ForEach(a => a.Refresh(data));
            // Select is deferred, so each GetInitAction call happens only after all the reset
            // actions have been started.
            IEnumerable<AbstractIntervalAction> activateActions = _accumulators.Select(a => a.GetInitAction());
            _accumulators.ForEach(a => _pulse.StartActionAsync(a.GetResetAction()));
            activateActions.ForEach(a => _pulse.StartActionAsync(a));
        }

        public virtual Task SetProgressAsync(Slot237ProgressData data, CancellationToken token)
        {
            _accumulators.ForEach(a => a.SetProgressState(data));
            return Task.FromResult(1).WithCancellation(token);
        }
    }
}
