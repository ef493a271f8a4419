/*
 * Worker that first passes the current and previous spin responses to the landing animators and
 * then chooses the next step. Without a triggered rising wild, it starts the provider's action
 * through StartActionSafeAsync; with one, it runs the rising wild controller facade. The task is
 * returned without awaiting, so the caller awaits it and receives its result. The base-game
 * response and the Slot332 spin model come from two separate providers.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using Monosyne;
using Monosyne.Ext;
using TelmeRia.Slot.Slot.Slot332.Model;
using TelmeRia.Slot.Slot.Slot332.Wild.RisingWild;

namespace TelmeRia.Slot.Slot.Slot332.Workers
{
    public class Slot332MakeRequestToStopWorker : IWorker
    {
        private readonly Slot332RisingWildControllerFacade _controllerFacade;
        private readonly IResponseProvider<Slot332MaasSpinModel> _maasResponseProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ISlotActionProvider _actionProvider;
        private readonly IFramePulse _framePulse;
        private readonly IList<ILandingAnimator> _landingAnimators;

        public Slot332MakeRequestToStopWorker(
            Slot332RisingWildControllerFacade controllerFacade,
            IResponseProvider<Slot332MaasSpinModel> maasResponseProvider,
            IResponseProvider<SpinResponse> responseProvider,
            ISlotActionProvider actionProvider, 
            IFramePulse framePulse,
            IList<ILandingAnimator> landingAnimators)
        {
            _controllerFacade = controllerFacade;
            _maasResponseProvider = maasResponseProvider;
            _responseProvider = responseProvider;
            _actionProvider = actionProvider;
            _framePulse = framePulse;
            _landingAnimators = landingAnimators;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // Landing animators are processed synchronously before the branch, so they run whether
            // or not rising wild triggered.
            BaseLandingAnimator.ProcessResponse(_responseProvider.Current, _responseProvider.Previous, _landingAnimators);
            if (!_maasResponseProvider.Current.RisingWildModel.IsTriggered)
            {
                // Uses StartActionSafeAsync, where Slot332MakeRequestToFsStopWorker uses
                // StartActionAsync.
                return _framePulse.StartActionSafeAsync(_actionProvider.GetAction(), token);
            }

            return _controllerFacade.ProcessAsync(token);
        }
    }
}
