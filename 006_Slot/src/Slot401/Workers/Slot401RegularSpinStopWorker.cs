/*
 * Worker that finishes a regular spin. Unless fast spin is enabled, it first passes the current
 * and previous spin responses to the landing animators. It then starts the action from the slot
 * action provider and returns that task.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.FastSpin;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Components.LandingAnimator;
using Monosyne;
using Monosyne.Ext;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot401.Workers
{
    public class Slot401RegularSpinStopWorker : IWorker
    {
        readonly IResponseProvider<SpinResponse> _responseProvider;
        readonly IList<ILandingAnimator> _landingAnimators;
        readonly IFramePulse _framePulse;
        readonly ISlotActionProvider _slotActionProvider;
        readonly ISlotFastSpinConditionProvider _fastSpinConditionProvider;
        
        public Slot401RegularSpinStopWorker(
            IResponseProvider<SpinResponse> responseProvider,
            IList<ILandingAnimator> landingAnimators, 
            IFramePulse framePulse, 
            ISlotActionProvider slotActionProvider,
            ISlotFastSpinConditionProvider fastSpinConditionProvider)
        {
            _responseProvider = responseProvider;
            _landingAnimators = landingAnimators;
            _framePulse = framePulse;
            _slotActionProvider = slotActionProvider;
            _fastSpinConditionProvider = fastSpinConditionProvider;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            if (!_fastSpinConditionProvider.IsFastSpinEnabled())
            {
                // In fast spin the landing animators are skipped entirely, so no landing
                // processing happens for that spin.
                BaseLandingAnimator.ProcessResponse(_responseProvider.Current, _responseProvider.Previous, _landingAnimators);
            }
            
            var action = _slotActionProvider.GetAction();
            // The token goes both to the start call and to WithCancellation on the returned task.
            return _framePulse.StartActionSafeAsync(action, token)
                .WithCancellation(token);
        }
    }
}
