/*
 * Builds the reel-stopping animation for a regular spin on the MakeRequest to Stop transition. It
 * first lets the landing animators process the current and previous responses. It then chains,
 * through SlotStopActionBuilder, a reel stop sound, a per-reel stop action, a wait for the whole
 * slot to stop, the slot stop sound and its fade. The per-reel step is delegated to
 * Slot256SingleReelStopActionBuilder with the regular spin config.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Components.LandingAnimator;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot256
{
    public class Slot256RegularStopTransitionController : TransitionControllerBase
    {
        private readonly IReelEngine                        _reelEngine;
        private readonly IGameConfig                        _gameConfig;
        private readonly IReelSoundModel                    _soundModel;
        private readonly IList<ILandingAnimator>            _landingAnimators;
        private readonly IResponseProvider<SpinResponse>    _responseProvider;
        private readonly Slot256SingleReelStopActionBuilder _reelStopActionBuilder;
        
        public Slot256RegularStopTransitionController(IReelEngine reelEngine, IGameConfig gameConfig, IReelSoundModel soundModel, IList<ILandingAnimator> landingAnimators, IResponseProvider<SpinResponse> responseProvider, Slot256SingleReelStopActionBuilder reelStopActionBuilder)

        {
            _reelEngine       = reelEngine;
            _gameConfig       = gameConfig;
            _soundModel       = soundModel;
            _landingAnimators = landingAnimators;
            _responseProvider = responseProvider;
            _reelStopActionBuilder = reelStopActionBuilder;
        }

        internal override AbstractIntervalAction BuildTransitionAction()
        {
            // This runs each time the transition is built, before the chain below. The animators
            // have therefore seen this spin's responses before the per-reel steps that add landing
            // animations are created.
            BaseLandingAnimator.ProcessResponse(_responseProvider.Current, _responseProvider.Previous, _landingAnimators);

            return
                new SlotStopActionBuilder(_reelEngine, _soundModel, Actions.BuildType.WinFromSpinIndices)
                    .AddReelStopSound()
                    .AddReelStopAction((rb, index) => _reelStopActionBuilder.BuildReelStopAction(rb, index, _gameConfig.RegularSpinConfig), Actions.BuildType.WinFromSpinIndices)
                    .AddWaitSlotStop()
                    .AddSlotStopSound()
                    .AddFadeSlotStopSound()
                    .Build();
        }

        protected override TransitionIndex GetTransitionIndex()
        {
            // Binds this controller to the MakeRequestToStopRegularSpin transition between the
            // "MakeRequest" and "Stop" states.
            return TransitionIndex.FromType<MakeRequestToStopRegularSpin<SpinResponse>>(
                "MakeRequest", "Stop");
        }
    }
}
