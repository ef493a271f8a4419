/*
 * Builds the reel-stop sequence for the MakeRequest to Stop transition of a regular spin. It first
 * hands the current and previous responses to the landing animators. It then assembles a stop
 * action that adds reel stop sounds and, for each reel, starts anticipation, adds optional delays,
 * stops the reel on the response's view reel, waits for it, and stops all anticipations. A final
 * wait covers the whole slot.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.Config;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Components.LandingAnimator;
using Monosyne.Actions.Interval;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot268.TransitionControllers
{
    public class Slot268RegularStopTransitionController : TransitionControllerBase
    {
        private readonly IReelEngine _reelEngine;
        private readonly IStageHolder _stageHolder;
        private readonly IReelSoundModel _soundModel;
        private readonly ILandingAnimator[] _landingAnimators;
        private readonly IAnticipationConfig _anticipationConfig;
        private readonly IAnticipationProvider _anticipationProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        
        public Slot268RegularStopTransitionController(IReelEngine reelEngine, IStageHolder stageHolder,
            IReelSoundModel soundModel, ILandingAnimator[] landingAnimators,
            IAnticipationConfig anticipationConfig, IAnticipationProvider anticipationProvider,
            IResponseProvider<SpinResponse> responseProvider)
        {
            _reelEngine = reelEngine;
            _soundModel = soundModel;
            _landingAnimators = landingAnimators;
            _stageHolder = stageHolder;
            _responseProvider = responseProvider;
            _anticipationConfig = anticipationConfig;
            _anticipationProvider = anticipationProvider;
        }

        internal override AbstractIntervalAction BuildTransitionAction()
        {
            // This runs before the stop action is built, so the animators have both responses
            // before any reel lands.
            BaseLandingAnimator.ProcessResponse(_responseProvider.Current, _responseProvider.Previous, _landingAnimators);

            return new SlotStopActionBuilder(_reelEngine, _soundModel, BuildType.Freespins)
                .AddReelStopSound()
                .AddReelStopAction(
                    (rb, index) => rb
                        .AddStartAnticipation(_anticipationProvider, _stageHolder.CurrentStage.StageCancellationToken)
                        .AddDelayIf(_anticipationConfig.AccelerationDuration, () => _anticipationProvider.HasAnticipation(index))
                        .AddDelayIf(_anticipationConfig.Duration, () => _anticipationProvider.HasAnticipation(index))
                        .AddReelStop(_responseProvider.Current.ViewReels[index])
                        .AddWaitReelStop()
                        .AddStopAllAnticipations(), BuildType.Freespins)
                .AddWaitSlotStop()
                .Build();
        }

        protected override TransitionIndex GetTransitionIndex()
        {
            return TransitionIndex.FromType<MakeRequestToStopRegularSpin<SpinResponse>>("MakeRequest", "Stop");
        }
    }
}
