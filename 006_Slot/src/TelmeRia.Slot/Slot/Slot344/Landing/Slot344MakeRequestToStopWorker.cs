/*
 * Stops the reels for a spin. It first hands the current and previous spin responses to every
 * registered landing animator through BaseLandingAnimator.ProcessResponse. It then starts the
 * regular stop action on the frame pulse. Landing setup comes before the stop, so the animators
 * already have the new response when the reels land. The returned task belongs to the stop action,
 * which runs under the current stage's cancellation token.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Components.LandingAnimator;
using Monosyne;
using Monosyne.Ext;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot344.Landing
{
    public class Slot344MakeRequestToStopWorker : IWorker
    {
        private readonly IFramePulse _framePulse;
        private readonly IStageHolder _stageHolder;
        private readonly ISlotActionProvider _regularStopActionProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IList<ILandingAnimator> _landingAnimators;

        public Slot344MakeRequestToStopWorker(IFramePulse framePulse,
                                              IStageHolder stageHolder,
                                              ISlotActionProvider regularStopActionProvider,
                                              IResponseProvider<SpinResponse> responseProvider,
                                              IList<ILandingAnimator> landingAnimators)
        {
            _framePulse = framePulse;
            _stageHolder = stageHolder;
            _regularStopActionProvider = regularStopActionProvider;
            _responseProvider = responseProvider;
            _landingAnimators = landingAnimators;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // Must run before the stop action starts. Otherwise reels could land before the
            // animators have processed the new response.
            BaseLandingAnimator.ProcessResponse(_responseProvider.Current, _responseProvider.Previous, _landingAnimators);

            // The action is started with the stage token from IStageHolder, not with the token
            // passed to DoWorkAsync.
            return _framePulse.StartActionAsync(_regularStopActionProvider.GetAction(), _stageHolder.CurrentStage.StageCancellationToken);
        }
    }
}
