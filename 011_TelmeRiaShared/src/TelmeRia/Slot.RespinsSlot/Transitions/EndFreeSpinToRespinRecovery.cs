/*
 * A response transition to respin recovery that passes only when the response event carries a
 * respin count above zero.
 */
namespace TelmeRia.Slot.RespinsSlot.Transitions
{
    using TelmeRia.Core.BaseGame.GameStateMachine;
    using TelmeRia.Core.BaseGame.GameStateMachine.Events;
    using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
    using TelmeRia.Core.ReelNetAPI;
    using Monosyne.Fsm;

    public class EndFreeSpinToRespinRecovery<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
    {
        public EndFreeSpinToRespinRecovery(AbstractState targetState, ResponseHolder<TResponse> responseHolder) : base(targetState, responseHolder)
        {
        }

        protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
        {
            // A count of 0 rejects the transition; a count of 1 or more accepts it.
            return re.Response.ReSpinCount > 0;
        }
    }
}
