/*
 * Response transition that passes only when the response event carries a response flagged as a
 * bonus. Slot211GameStateMachineBehavior attaches it from EndOfFreeSpins to Bonus.
 */
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Events;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot211.StateMachine
{
    internal class EndFreeSpinToBonus<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
    {
        public EndFreeSpinToBonus(AbstractState targetState, ResponseHolder<TResponse> responseHolder)
            : base(targetState, responseHolder)
        {
        }

        protected override bool ResponseEventTest(ResponseEvent<TResponse> response)
        {
            return response.Response.IsBonus;
        }
    }
}
