/*
 * Supplies the action for the IdleFrenzy to FrenzyBeforeMakeRequest step by reusing the action of
 * the state machine's regular idle-to-make-request transition, so a frenzy spin starts with the
 * same action as a regular one.
 */
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot340.Frenzy.Transitions {
    public class FrenzyToMakeRequestTransitionController : TransitionControllerBase {
        private readonly IGameStateMachine<SpinResponse> _stm;
        
        public FrenzyToMakeRequestTransitionController(IGameStateMachine<SpinResponse> stm) {
            _stm = stm;
        }

        internal override AbstractIntervalAction BuildTransitionAction() {
            return _stm.GetIdleToMakeRequest().TransitionAction;
        }

        protected override TransitionIndex GetTransitionIndex() {
            // The index is keyed by the FrenzyToMakeRequest type and the two state ids it joins,
            // matching the transition built in CoreFrenzyStateMachineBehavior.
            return TransitionIndex.FromType<FrenzyToMakeRequest>("IdleFrenzy", "FrenzyBeforeMakeRequest");
        }
    }
}
