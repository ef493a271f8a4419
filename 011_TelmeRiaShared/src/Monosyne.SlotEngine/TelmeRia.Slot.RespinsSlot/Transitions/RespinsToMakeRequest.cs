/*
 * Unconditional transition: EventTest accepts every event, and the base receives null in place of
 * a response holder, so no response is inspected.
 */
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using Monosyne.Events;
using Monosyne.Fsm;

namespace TelmeRia.Slot.RespinsSlot.Transitions
{
    public class RespinsToMakeRequest : TransitionBase
    {
        public RespinsToMakeRequest(AbstractState targetState) : base(targetState, null)
        {
        }

        public override bool EventTest(Event e)
        {
            return true;
        }
    }
}
