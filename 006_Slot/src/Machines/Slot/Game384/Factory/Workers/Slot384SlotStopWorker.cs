/*
 * Stops the reels. Landing animators are first prepared from the current and previous spin
 * responses. Then the slot action from the action provider runs on the frame pulse.
 */
using System.Threading;
using System.Threading.Tasks;

using Monosyne;
using Monosyne.Ext;

using Slots.Common.Helpers;

using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Slot.Slot370.ErrorHandling;

using TelmeRia.Slot.Components.LandingAnimator;

using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot384.Workers
{
    public class Slot384SlotStopWorker : IWorker
    {
        private readonly IFramePulse _framePulse;
        private readonly ISlotActionProvider _slotActionProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IList<ILandingAnimator> _landingAnimators;
        private readonly Slot370ErrorHandler _errorHandler;

        public Slot384SlotStopWorker(IFramePulse framePulse,
                                    ISlotActionProvider slotActionProvider,
                                    IResponseProvider<SpinResponse> responseProvider,
                                    IList<ILandingAnimator> landingAnimators,
                                    Slot370ErrorHandler errorHandler
                                    )
        {
            _framePulse = framePulse;
            _slotActionProvider = slotActionProvider;
            _responseProvider = responseProvider;
            _landingAnimators = landingAnimators;
            _errorHandler = errorHandler;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            // Runs before the stop action starts; it sits outside the try, so an exception here
            // propagates instead of reaching the error handler.
            BaseLandingAnimator.ProcessResponse(_responseProvider.Current, _responseProvider.Previous, _landingAnimators);

            try
            {
                await _framePulse.StartActionSafeAsync(_slotActionProvider.GetAction(), token).WithCancellation(token);
            }
            catch (System.Exception ex)
            {
                // The catch takes every exception, OperationCanceledException included, so a
                // cancelled or failed stop is handed to the handler rather than thrown to the
                // caller.
                await _errorHandler.Handle(ex, token);
            }
        }
    }
}
