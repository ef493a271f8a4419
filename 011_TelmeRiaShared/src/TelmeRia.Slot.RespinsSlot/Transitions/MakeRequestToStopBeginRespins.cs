/*
 * Passes when respins are positive, at least the previous response's count, and there is no bonus.
 * With no previous response, the lifted comparison count >= null is false, so the test fails.
 * Example: previous 1 and current 1 passes.
 */
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Events;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Fsm;

namespace TelmeRia.Slot.RespinsSlot.Transitions
{
    public class MakeRequestToStopBeginRespins<TResponse> : ResponseTransition<TResponse>
        where TResponse : SpinResponse
    {
        public MakeRequestToStopBeginRespins(AbstractState targetState, ResponseHolder<TResponse> responseHolder) : base(targetState, responseHolder)
        {
        }

        protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
        {
            return
                re.Response.ReSpinCount > 0 && re.Response.ReSpinCount >= PreviousResponse?.ReSpinCount && !re.Response.IsBonus;
        }
    }
}
