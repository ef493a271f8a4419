/*
 * State-machine transition to the given target state. It fires on a response event only when that
 * response's ReSpinCount is positive; a zero or negative count keeps it from firing.
 */
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Events;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot293.ReSpins
{
    public class ScatterGameToBeginRespins<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
    {
        public ScatterGameToBeginRespins(AbstractState targetState, ResponseHolder<TResponse> responseHolder)
            : base(targetState, responseHolder)
        {
        }

        protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
        {
            return re.Response.ReSpinCount > 0;
        }
    }
}
