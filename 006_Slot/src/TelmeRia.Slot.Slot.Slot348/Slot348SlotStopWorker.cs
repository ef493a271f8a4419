/*
 * Ends the spin's reel movement. It feeds the current and previous responses to the landing
 * animators, then starts the action from the injected slot action provider on the frame pulse and
 * returns its task for the caller to await.
 */
using TelmeRia.Core.ReelNetAPI;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Components.LandingAnimator;

namespace TelmeRia.Slot.Slot.Slot348
{
    public class Slot348SlotStopWorker : IWorker
    {
        private readonly IFramePulse _framePulse;
        private readonly ISlotActionProvider _slotActionProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IList<ILandingAnimator> _landingAnimators;

        public Slot348SlotStopWorker(
            IFramePulse framePulse,
            ISlotActionProvider slotActionProvider,
            IResponseProvider<SpinResponse> responseProvider,
            IList<ILandingAnimator> landingAnimators)
        {
            _framePulse = framePulse;
            _slotActionProvider = slotActionProvider;
            _responseProvider = responseProvider;
            _landingAnimators = landingAnimators;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // Called before GetAction, so the stop action is built and started only after the
            // animators have received this spin's responses.
            BaseLandingAnimator.ProcessResponse(_responseProvider.Current, _responseProvider.Previous, _landingAnimators);
            
            return _framePulse.StartActionSafeAsync(_slotActionProvider.GetAction(), token);
        }
    }
}
