using System;
using Monosyne.Actions.Interval;
using Monosyne.Events;
using AbstractState = Monosyne.Fsm.AbstractState;
using AbstractTransition = Monosyne.Fsm.AbstractTransition;
using BaseState = Monosyne.Fsm.BaseState;
using TelmeRia.Core.BaseGame.GameStateMachine.Events;
using TelmeRia.Core.Conditions;

namespace TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra
{
    /// <summary>A transition of the game state machine that fires on a response it accepts.</summary>
    public interface IResponseTransition<out TResponse> : ITransition
    {
        AbstractState SourceState { get; }
        AbstractState TargetState { get; }
        event Action<Event> Triggered;
        /// <summary>The transition fired and its animation ended.</summary>
        event Action Finished;

        /// <summary>The animation, made from the response the transition fires on.</summary>
        void SetLazyAnimation(Func<TResponse, AbstractIntervalAction> animation);

        /// <summary>The animation, made from the response the transition fires on and the one before it.</summary>
        void SetLazyAnimation(Func<TResponse, TResponse, AbstractIntervalAction> animation);
    }

    public abstract class ResponseTransition<TResponse> : AbstractTransition, IResponseTransition<TResponse>
    {
        protected ResponseTransition(AbstractState targetState, ResponseHolder<TResponse> responseHolder)
        {
            Target = targetState;
            ResponseHolder = responseHolder;
        }

        protected ResponseHolder<TResponse> ResponseHolder { get; }
        protected TResponse CurrentResponse => ResponseHolder.CurrentResponse;
        protected TResponse PreviousResponse => ResponseHolder.PreviousResponse;
        public BaseState SourceState => Source as BaseState;
        AbstractState IResponseTransition<TResponse>.SourceState => Source;
        public AbstractState TargetState => Target;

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

        public void SetLazyAnimation(Func<TResponse, AbstractIntervalAction> animation) =>
            SetLazyAnimation(animation == null ? (Func<AbstractIntervalAction>)null : () => animation(CurrentResponse));

        public void SetLazyAnimation(Func<TResponse, TResponse, AbstractIntervalAction> animation) =>
            SetLazyAnimation(animation == null ? (Func<AbstractIntervalAction>)null : () => animation(CurrentResponse, PreviousResponse));

        /// <summary>Adds an animation, made when the transition fires, played beside the animation it has.</summary>
        public void AddParallelLazyAnimation(Func<AbstractIntervalAction> animation)
        {
            var current = LazyAnimation;
            if (current == null)
            {
                SetLazyAnimation(animation);
                return;
            }
            SetLazyAnimation(() =>
            {
                var first = current();
                var second = animation();
                return first == null ? second : second == null ? first : new ParallelInterval(first, second);
            });
        }

        /// <summary>Adds an animation, made when the transition fires, played after the animation it has.</summary>
        public void AddSequenceLazyAnimation(Func<AbstractIntervalAction> animation)
        {
            var current = LazyAnimation;
            if (current == null)
            {
                SetLazyAnimation(animation);
                return;
            }
            SetLazyAnimation(() =>
            {
                var first = current();
                var second = animation();
                return first == null ? second : second == null ? first : new SequenceInterval(first, second);
            });
        }

        // from MakeRequest only the answer to its request (an answer before, posted again or held while a state before ran its enter action, is not)
        public override bool Test(Event e) => e is ResponseEvent<TResponse> re && (!(Source is States.IRequestState request) || ReferenceEquals(request.Answer, re.Response)) && ResponseEventTest(re);

        protected abstract bool ResponseEventTest(ResponseEvent<TResponse> re);
    }

    /// <summary>A response transition that, once its target is entered, posts an event again so the target's
    /// own transitions can take it (by default the current response).</summary>
    public abstract class RepostResponseTransition<TResponse> : ResponseTransition<TResponse>
    {
        protected RepostResponseTransition(AbstractState targetState, ResponseHolder<TResponse> responseHolder) : base(targetState, responseHolder) { }

        public override void OnFire(Event e)
        {
            base.OnFire(e);
            Action repost = null;
            repost = () =>
            {
                Target.Entered -= repost;
                RepostEvent();
            };
            Target.Entered += repost;
        }

        protected virtual void RepostEvent()
        {
            (Target as BaseState)?.SendEvent(new ResponseEvent<TResponse>(ResponseHolder.CurrentResponse));
        }
    }

    /// <summary>A response transition given by a condition on (current, previous).</summary>
    public class ConditionalResponseTransition<TResponse> : ResponseTransition<TResponse>
    {
        private readonly ICondition<TResponse, TResponse> _condition;

        public ConditionalResponseTransition(AbstractState targetState, ResponseHolder<TResponse> responseHolder, ICondition<TResponse, TResponse> condition)
            : base(targetState, responseHolder)
        {
            _condition = condition;
        }

        protected override bool ResponseEventTest(ResponseEvent<TResponse> re) => _condition.IsSatisfied(re.Response, ResponseHolder.PreviousResponse);
    }

    /// <summary>Fires on any event while the condition holds.</summary>
    public class ConditionalTransition : AbstractTransition
    {
        private readonly ICondition _condition;

        public ConditionalTransition(AbstractState targetState, ICondition condition)
        {
            Target = targetState;
            _condition = condition;
        }

        public override bool Test(Event e) => _condition.IsSatisfied();
    }

    /// <summary>Fires on an event of the given type.</summary>
    public class EventTransition<TEvent> : AbstractTransition, ITransition where TEvent : Event
    {
        public EventTransition(AbstractState targetState)
        {
            Target = targetState;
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

        public override bool Test(Event e) => e is TEvent;
    }
}
