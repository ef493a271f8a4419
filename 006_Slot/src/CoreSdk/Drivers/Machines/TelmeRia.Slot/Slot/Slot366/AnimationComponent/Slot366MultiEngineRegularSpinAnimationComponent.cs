/*
 * Changes how the multi-engine regular-spin animation builds its slot stop action. Before it
 * delegates to the base stop-action builder, it takes the stop state from the game state machine
 * and passes it to BaseLandingAnimator.ProcessResponse along with the injected landing animators.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using Monosyne.Actions.Interval;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot366.AnimationComponent
{
    internal class Slot366MultiEngineRegularSpinAnimationComponent: MultiEngineRegularSpinAnimationComponent
    {
        private readonly IList<ILandingAnimator> _landingAnimators;
        private readonly IGameStateMachine<SpinResponse> _gameStateMachine;

        public Slot366MultiEngineRegularSpinAnimationComponent(
            IList<ILandingAnimator> landingAnimators, IGameStateMachine<SpinResponse> gameStateMachine)
        {
            _landingAnimators = landingAnimators;
            _gameStateMachine = gameStateMachine;
        }

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response)
        {
            // This override does the same thing as the respin and scatter variants. It fetches the
            // stop state first, so the landing animators have processed it before the base stop
            // action exists.
            IResponseState<SpinResponse> stopState = _gameStateMachine.GetStop();
            BaseLandingAnimator.ProcessResponse(stopState, _landingAnimators);

            return base.CreateSlotStopAction(response);
        }
    }
}
