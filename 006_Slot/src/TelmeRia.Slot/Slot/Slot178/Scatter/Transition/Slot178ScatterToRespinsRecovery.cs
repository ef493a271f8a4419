/*
 * Lets the game state machine go from the scatter state to a re-spins recovery state when a
 * response event carries a scatter response that holds re-spins.
 */
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Events;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot178.Scatter.Transition
{
    /// <summary>
    /// From the scatter to the re-spins recovery: the scatter's response already holds re-spins.
    /// </summary>
    public class Slot178ScatterToRespinsRecovery<TResponse> : ResponseTransition<TResponse>
        where TResponse : SpinResponse
    {
        public Slot178ScatterToRespinsRecovery(AbstractState targetState, ResponseHolder<TResponse> responseHolder)
            : base(targetState, responseHolder) { }

        /// <summary>
        /// The transition fires only when both tests pass: with IsScatter true, a ReSpinCount of 3
        /// fires it, while a count of 0 or less does not.
        /// </summary>
        protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
        {
            return re.Response.IsScatter && re.Response.ReSpinCount > 0;
        }
    }
}
