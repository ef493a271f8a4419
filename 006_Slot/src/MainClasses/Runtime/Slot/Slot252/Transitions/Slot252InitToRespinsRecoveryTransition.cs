/*
 * Lets the recovery path from init into respins fire for a restored spin response only when that
 * response still has respins left.
 */
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Events;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.RespinsSlot.Transitions;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot252.Transitions
{
    internal class Slot252InitToRespinsRecoveryTransition<TResponse> : InitToRespinsRecovery<TResponse> 
        where TResponse : SpinResponse
    {
        public Slot252InitToRespinsRecoveryTransition(AbstractState targetState, ResponseHolder<TResponse> responseHolder) 
            : base(targetState, responseHolder)
        {
        }

        protected override bool ResponseEventTest(ResponseEvent<TResponse> response)
        {
            // A respin count of zero or less keeps the transition closed.
            return response.Response.ReSpinCount > 0;
        }
    }
}
