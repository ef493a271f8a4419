/*
 * Passes when the response reports a positive respin count; the bonus and previous-response fields
 * are not read. Its RepostEvent override sends a new SpinEvent to the root of the source state's
 * machine.
 */
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Events;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Fsm;

namespace TelmeRia.Slot.RespinsSlot.Transitions
{
    public class RespinsRecoveryToRespin<TResponse> : RepostResponseTransition<TResponse>
        where TResponse : SpinResponse
    {
        public RespinsRecoveryToRespin(AbstractState targetState, ResponseHolder<TResponse> responseHolder) : base(targetState,  responseHolder)
        {
        }

        protected override void RepostEvent()
        {
            SourceState.Root.SendEvent(new SpinEvent());
        }

        protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
        {
            return re.Response.ReSpinCount > 0;
        }
    }
}
