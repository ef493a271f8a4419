/*
 * Slot363 state progress accumulator with two entry points. SetProgress refreshes every
 * accumulator and runs their reset actions one by one on the frame pulse. It then plays all init
 * actions in sequence, followed by a delay, and calls Dim in free-spin modes 1, 2 and 4.
 * SetProgressAsync only applies the progress state, leaving out the accumulator with Index 3
 * during free spins.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Slot.Slot237.Progress.Data;
using TelmeRia.Slot.Slot.Slot286.Progressive;
using TelmeRia.Slot.Slot.Slot363.Providers;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Slots.Common.Helpers;
using Slots.Common.Utils;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot363.Progression
{
    public class Slot363StateProgressAccumulator : Slot286StateProgressAccumulator
    {
        private const int EngineSize = 3;
        private const int Default = 0;
        private const int MaxDelay = 1000;

        private readonly ISlotStateProvider _slotStateProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot363DimmedProvider _dimmedProvider;

        private readonly List<int> _dimmedFsModes =
            new List<int> {1, 2, 4};

        public Slot363StateProgressAccumulator(IList<Slot286ProgressAccumulator> accumulators, IFramePulse pulse, 
            ISlotStateProvider slotStateProvider, IResponseProvider<SpinResponse> responseProvider, Slot363DimmedProvider dimmedProvider) : base(accumulators, pulse)
        {
            _slotStateProvider = slotStateProvider;
            _responseProvider = responseProvider;
            _dimmedProvider = dimmedProvider;
        }

        /// <summary>
        /// Because this is async void, the caller regains control at the first await and cannot
        /// await the remaining steps.
        /// </summary>
        public override async void SetProgress(Slot237ProgressData data)
        {
            _accumulators.ForEach(a=> a.Refresh(data));
            // Select is lazy, so GetInitAction is called only when the loop below enumerates it,
            // after every reset action has finished.
            var activateActions = _accumulators.Select(a => a.GetInitAction());
            
            foreach (var accumulator in _accumulators)
                await _pulse.StartActionAsync(accumulator.GetResetAction());

            var intervals = new List<AbstractIntervalAction>();
            foreach (var abstractIntervalAction in activateActions)
                intervals.Add(abstractIntervalAction);

            await _pulse.StartActionAsync(new SequenceInterval(
                new List<AbstractIntervalAction>()
                {
                    new SequenceInterval(intervals),
                    new DelayAction(_slotStateProvider.IsFreespins ? Default : MaxDelay),
                }));

            if (_slotStateProvider.IsFreespins && _dimmedFsModes.Contains(_responseProvider.Current.freeSpinModeId))
                _dimmedProvider.Dim();
        }

        public override Task SetProgressAsync(Slot237ProgressData data, CancellationToken token)
        {
            // During free spins the accumulator with Index 3 receives no state; outside free spins
            // every accumulator does.
            var accumulators = _slotStateProvider.IsFreespins ? _accumulators.Where(a => a.Index != 3).ToList() : _accumulators;
            accumulators.ForEach(a => a.SetProgressState(data));
            // The state changes above are synchronous; the returned task is a completed one
            // wrapped with the token.
            return Task.FromResult(1).WithCancellation(token);
        }
    }
}
