using Monosyne.Actions.Interval;
using Monosyne.Events;
using AbstractState = Monosyne.Fsm.AbstractState;
using AbstractTransition = Monosyne.Fsm.AbstractTransition;

namespace TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra
{
    /// <summary>Fires on any event: the state it leaves goes on to the target at once (playing the given animation, if any).</summary>
    public class AcceptedTransition : AbstractTransition
    {
        public AcceptedTransition(AbstractState targetState, AbstractIntervalAction transitionAction = null)
        {
            Target = targetState;
            if (transitionAction != null)
            {
                SetLazyAnimation(() => transitionAction);
            }
        }

        public override bool Test(Event e) => true;
    }
}
