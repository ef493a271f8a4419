using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Events;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.RespinsSlot.Transitions;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot252.Transitions
{
    /// <summary>
    /// From the stop of a re-spin back to the re-spins when the re-spins were retriggered: the re-spins count did not go down.
    /// </summary>
    internal class Slot252StopToRespinsRetriggerTransition<TResponse> : StopToRespins<TResponse>
        where TResponse : SpinResponse
    {
        public Slot252StopToRespinsRetriggerTransition(AbstractState targetState, ResponseHolder<TResponse> responseHolder)
            : base(targetState, responseHolder)
        {
        }

        protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
        {
            return base.ResponseEventTest(re) && re.Response.ReSpinCount >= PreviousResponse.ReSpinCount;
        }
    }
}
