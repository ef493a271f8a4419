/*
 * Stops a re-spin. It first lets the landing animators inspect the current and previous responses.
 * It then puts the footer into busy-stop while the action provider's action runs on the frame
 * pulse, and returns the footer to busy-spin afterwards.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Footer;
using Monosyne;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Worker
{
    internal class Slot290ReSpinStopWorker : IWorker
    {
        private readonly ISpinStopFooter _footer;
        private readonly IFramePulse _framePulse;
        private readonly ISlotActionProvider _actionProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IList<ILandingAnimator> _landingAnimators;

        public Slot290ReSpinStopWorker(
            ISpinStopFooter footer,
            IFramePulse framePulse,
            ISlotActionProvider actionProvider,
            IResponseProvider<SpinResponse> responseProvider,
            IList<ILandingAnimator> landingAnimators
        )
        {
            _footer = footer;
            _framePulse = framePulse;
            _actionProvider = actionProvider;
            _responseProvider = responseProvider;
            _landingAnimators = landingAnimators;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            // Runs before the stop action starts, ahead of any reel landing within it.
            BaseLandingAnimator.ProcessResponse(_responseProvider.Current, _responseProvider.Previous, _landingAnimators);
            _footer.ToBusyStop();
            await _framePulse.StartActionAsync(_actionProvider.GetAction(), token);
            // Reached only if the action completes. A cancelled or failed action leaves the footer
            // in busy-stop.
            _footer.ToBusySpin();
        }
    }
}
