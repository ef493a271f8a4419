/*
 * Transition that fires on a response event only when the response has IsBonus set; any other
 * response leaves it untaken. The target state and response holder go straight to the
 * ResponseTransition base.
 */
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Events;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot135.Transitions
{
    public class IdleToBonus<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
    {
        public IdleToBonus(AbstractState targetState, ResponseHolder<TResponse> responseHolder) : base(targetState,
            responseHolder)
        {
        }

        protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
        {
            return re.Response.IsBonus;
        }
    }
}
