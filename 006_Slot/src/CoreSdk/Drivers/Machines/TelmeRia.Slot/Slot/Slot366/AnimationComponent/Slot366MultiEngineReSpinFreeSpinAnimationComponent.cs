/*
 * Changes how the multi-engine respin and free-spin animation builds its slot stop action. Before
 * the base stop action is created, it fetches the stop state from the game state machine. It then
 * passes that state, together with the injected landing animators, to
 * BaseLandingAnimator.ProcessResponse.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot366.AnimationComponent
{
    internal class Slot366MultiEngineReSpinFreeSpinAnimationComponent: MultiEngineRespinFreeSpinAnimationComponent
    {
        private readonly IList<ILandingAnimator> _landingAnimators;
        private readonly IGameStateMachine<SpinResponse> _gameStateMachine;

        /// <summary>
        /// Two state machines of the same type are taken. stateMachine goes to the base class,
        /// while gameStateMachine is kept for the stop-state lookup here.
        /// </summary>
        public Slot366MultiEngineReSpinFreeSpinAnimationComponent(IGameStateMachine<SpinResponse> stateMachine,
            IList<ILandingAnimator> landingAnimators, IGameStateMachine<SpinResponse> gameStateMachine) : base(stateMachine)
        {
            _landingAnimators = landingAnimators;
            _gameStateMachine = gameStateMachine;
        }

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response, ISpinConfig spinConfig,
            IReelSoundModel soundModel)
        {
            // The landing animators are processed before the base call, so they receive the stop
            // state ahead of the stop action being built.
            IResponseState<SpinResponse> stopState = _gameStateMachine.GetStop();
            BaseLandingAnimator.ProcessResponse(stopState, _landingAnimators);
            
            return base.CreateSlotStopAction(response, spinConfig, soundModel);
        }
    }
}
