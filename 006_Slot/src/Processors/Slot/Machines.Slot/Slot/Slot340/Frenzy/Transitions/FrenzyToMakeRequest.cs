/*
 * Transition to the given target state that passes for any SpinEvent, with no further check on the
 * event's contents.
 */
namespace TelmeRia.Slot.Slot.Slot340.Frenzy.Transitions
{
    using Monosyne.Events;
    using Monosyne.Fsm;
    using TelmeRia.Core.BaseGame.GameStateMachine.Events;
    using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;

    public class FrenzyToMakeRequest : TransitionBase
    {
        public FrenzyToMakeRequest(AbstractState targetState) 
            : base(targetState)
        {
        }

        public override bool EventTest(Event e)
        {
            return e is SpinEvent;
        }
    }
}
