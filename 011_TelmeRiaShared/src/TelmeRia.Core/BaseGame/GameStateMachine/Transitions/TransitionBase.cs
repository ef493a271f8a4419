using System;
using Monosyne.Actions.Interval;
using Monosyne.Events;
using Monosyne.Fsm;

namespace TelmeRia.Core.BaseGame.GameStateMachine.Transitions
{
    /// <summary>A transition of the game state machine that fires on the events its EventTest takes, playing its animation.</summary>
    public abstract class TransitionBase : AbstractTransition, ITransition
    {
        protected TransitionBase(AbstractState targetState, AbstractIntervalAction transitionAction = null)
        {
            Target = targetState;
            if (transitionAction != null)
            {
                SetLazyAnimation(() => transitionAction);
            }
        }

        private AbstractIntervalAction _transitionAction;

        /// <summary>The animation the transition made when it last fired (before that, its lazy animation, made when run: callers
        /// wrap it in theirs); set, it is the animation the transition plays.</summary>
        public AbstractIntervalAction TransitionAction
        {
            get => _transitionAction ?? (LazyAnimation == null ? null : new LazyAction(LazyAnimation));
            set
            {
                _transitionAction = value;
                SetLazyAnimation(value == null ? (Func<AbstractIntervalAction>)null : () => value);
            }
        }

        public new void SetLazyAnimation(Func<AbstractIntervalAction> animation) =>
            base.SetLazyAnimation(animation == null ? (Func<AbstractIntervalAction>)null : () => _transitionAction = animation());

        public override bool Test(Event e) => EventTest(e);

        public abstract bool EventTest(Event e);
    }
}
