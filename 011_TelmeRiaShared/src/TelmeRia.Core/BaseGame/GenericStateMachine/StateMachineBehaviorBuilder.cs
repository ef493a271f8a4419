/*
 * Lets behaviors add states and transitions to the machine's root, look them up by id and change
 * what is already there. An id not yet known becomes a new response state, so a transition may
 * name a state before its own behavior adds it. Each transition is made by a factory that is given
 * its target state, then filed under its source's parent. Removal and refresh find a transition by
 * its type and its source and target ids. The per-transition builder borrows animations from
 * states or from other transitions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Events;
using Monosyne.Fsm;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.States;

namespace TelmeRia.Core.BaseGame.GenericStateMachine
{
    /// <summary>What behaviors use to add states and transitions to the game state machine.</summary>
    public interface IStateMachineBehaviorBuilder
    {
        /// <summary>
        /// Returns the state that already holds that id, whatever its type, instead of adding a
        /// second one.
        /// </summary>
        AbstractState AddResponseState(string id);
        /// <summary>
        /// Adds the state as given, without looking up its id first.
        /// </summary>
        AbstractState AddState(AbstractState state);
        ITransitionsBuilder From(string state);
        IStateBuilder OnState(string stateId);
    }

    public interface ITransitionsBuilder
    {
        ITransitionsBuilder MakeTransitionTo<T>(string state, Func<AbstractState, T> factory) where T : AbstractTransition;
        /// <summary>
        /// Unlike MakeTransitionTo, returns a builder for the new transition's animation; Then()
        /// leads back to this builder.
        /// </summary>
        ITransitionBuilder BuildTransitionTo<T>(string state, Func<AbstractState, T> factory) where T : AbstractTransition;
        /// <summary>Takes the transition of that type to that state out of the machine.</summary>
        ITransitionsBuilder RemoveTransitionTo<T>(string state) where T : AbstractTransition;
        /// <summary>Puts the transition of that type to that state after the others, so it is tried last.</summary>
        ITransitionsBuilder RefreshTransitionTo<T>(string targetStateId) where T : AbstractTransition;
    }

    public interface ITransitionBuilder
    {
        /// <summary>The transition plays the enter action of that state as its animation when it fires.</summary>
        ITransitionBuilder TakeActionFromState(string stateId);
        ITransitionBuilder TakingActionFromOther<TOther>(string fromStateId) where TOther : AbstractTransition;
        /// <summary>
        /// A null toStateId matches a transition of that type from fromStateId to any target.
        /// </summary>
        ITransitionBuilder TakeActionFromTransition<TOther>(string fromStateId, string toStateId) where TOther : AbstractTransition;
        /// <summary>The transition plays the animation of the transition of that type from its own state to that state.</summary>
        ITransitionBuilder TakeActionToState<TOther>(string toStateId) where TOther : AbstractTransition;
        ITransitionsBuilder Then();
    }

    public interface IStateBuilder
    {
        IStateBuilder SubscribeOnEntered(Action action);
        IStateBuilder SubscribeOnExited(Action action);
    }

    /// <summary>Puts behaviors' states and transitions into the root state of the machine.</summary>
    public class StateMachineBehaviorBuilder<TResponse> : IStateMachineBehaviorBuilder
    {
        /// <summary>
        /// Every state added through this builder goes straight into this root.
        /// </summary>
        private readonly ExclusiveState _root;
        private readonly ResponseHolder<TResponse> _responseHolder;

        public StateMachineBehaviorBuilder(ExclusiveState root, ResponseHolder<TResponse> responseHolder)
        {
            _root = root;
            _responseHolder = responseHolder;
        }

        public AbstractState AddResponseState(string id) => Find(id) ?? _root.AddState(new ResponseState<TResponse>(id, _responseHolder));

        public AbstractState AddState(AbstractState state) => _root.AddState(state);

        public ITransitionsBuilder From(string state) => new TransitionsBuilder(this, state);

        public IStateBuilder OnState(string stateId) => new StateBuilder(Get(stateId));

        /// <summary>
        /// Returns null when no state has the id, or the first one found when several do.
        /// </summary>
        internal AbstractState Find(string id) => _root.AllStates().FirstOrDefault(s => s.Id == id);

        /// <summary>
        /// Any id passed here exists afterwards, as a new response state if none had it.
        /// </summary>
        internal AbstractState Get(string id) => Find(id) ?? AddResponseState(id);

        internal T AddTransition<T>(string from, string to, Func<AbstractState, T> factory) where T : AbstractTransition
        {
            // The factory gets the target state, created if needed. A Target the factory sets
            // itself is kept. For example, From("Stop").MakeTransitionTo("Scatter", ...) builds
            // the transition with the Scatter state, sets Stop as its source and adds it to the
            // root, which is Stop's parent.
            var transition = factory(Get(to));
            transition.Source = Get(from);
            transition.Target = transition.Target ?? Get(to);
            // A source without a parent files the transition under the root.
            return (transition.Source?.Parent ?? _root).AddTransition(transition);
        }

        /// <summary>
        /// When several transitions of type T join the same ids, only the first one found is
        /// returned.
        /// </summary>
        internal T FindTransition<T>(string from, string to) where T : AbstractTransition =>
            AllTransitions(_root).OfType<T>().FirstOrDefault(t => t.Source?.Id == from && t.Target?.Id == to);

        internal void RemoveTransition<T>(string from, string to, bool addAgain) where T : AbstractTransition
        {
            var transition = FindTransition<T>(from, to);
            // When no transition matches, the machine is left unchanged.
            if (transition == null) return;
            // The transition must be removed from the state whose list holds it, so that owner is
            // looked up among the root and its exclusive states.
            var owner = new[] { _root }.Concat(_root.AllStates().OfType<ExclusiveState>()).First(s => s.Transitions.Contains(transition));
            owner.RemoveTransition(transition);
            // Adding it back to the same owner places it after the others; this is how
            // RefreshTransitionTo reorders.
            if (addAgain) owner.AddTransition(transition);
        }

        /// <summary>
        /// Goes depth first: a state's own transitions, then those of each exclusive child in turn.
        /// </summary>
        internal static IEnumerable<AbstractTransition> AllTransitions(ExclusiveState state) =>
            state.Transitions.Concat(state.States.OfType<ExclusiveState>().SelectMany(AllTransitions));

        private class TransitionsBuilder : ITransitionsBuilder
        {
            private readonly StateMachineBehaviorBuilder<TResponse> _owner;
            private readonly string _from;

            public TransitionsBuilder(StateMachineBehaviorBuilder<TResponse> owner, string from)
            {
                _owner = owner;
                _from = from;
            }

            public ITransitionsBuilder MakeTransitionTo<T>(string state, Func<AbstractState, T> factory) where T : AbstractTransition
            {
                _owner.AddTransition(_from, state, factory);
                return this;
            }

            /// <summary>
            /// The transition is added at once; the returned builder only adjusts it.
            /// </summary>
            public ITransitionBuilder BuildTransitionTo<T>(string state, Func<AbstractState, T> factory) where T : AbstractTransition =>
                new TransitionBuilder(_owner, this, _owner.AddTransition(_from, state, factory));

            public ITransitionsBuilder RemoveTransitionTo<T>(string state) where T : AbstractTransition
            {
                _owner.RemoveTransition<T>(_from, state, false);
                return this;
            }

            public ITransitionsBuilder RefreshTransitionTo<T>(string targetStateId) where T : AbstractTransition
            {
                _owner.RemoveTransition<T>(_from, targetStateId, true);
                return this;
            }
        }

        private class TransitionBuilder : ITransitionBuilder
        {
            private readonly StateMachineBehaviorBuilder<TResponse> _owner;
            private readonly ITransitionsBuilder _then;
            private readonly AbstractTransition _transition;

            public TransitionBuilder(StateMachineBehaviorBuilder<TResponse> owner, ITransitionsBuilder then, AbstractTransition transition)
            {
                _owner = owner;
                _then = then;
                _transition = transition;
            }

            public ITransitionBuilder TakeActionFromState(string stateId)
            {
                var state = _owner.Get(stateId);
                // The state's EnterAction is read each time the animation is asked for, so an
                // enter action set after configuration is still used.
                _transition.SetLazyAnimation(() => state.EnterAction);
                return this;
            }

            public ITransitionBuilder TakingActionFromOther<TOther>(string fromStateId) where TOther : AbstractTransition =>
                TakeActionFromTransition<TOther>(fromStateId, null);

            public ITransitionBuilder TakeActionFromTransition<TOther>(string fromStateId, string toStateId) where TOther : AbstractTransition
            {
                // The other transition is chosen now, among those already added, and is never the
                // one being built. Its animation is read only when this one's is asked for, and if
                // none matches, nothing is set.
                var other = AllTransitions(_owner._root).OfType<TOther>()
                    .FirstOrDefault(t => t != _transition && t.Source?.Id == fromStateId && (toStateId == null || t.Target?.Id == toStateId));
                if (other != null) _transition.SetLazyAnimation(() => other.LazyAnimation?.Invoke());
                return this;
            }

            /// <summary>
            /// Uses this transition's own source id. For a transition from Jackpot,
            /// TakeActionToState&lt;StopToScatter&gt;("Scatter") borrows from the StopToScatter
            /// that goes from Jackpot to Scatter.
            /// </summary>
            public ITransitionBuilder TakeActionToState<TOther>(string toStateId) where TOther : AbstractTransition =>
                TakeActionFromTransition<TOther>(_transition.Source?.Id, toStateId);

            public ITransitionsBuilder Then() => _then;
        }

        private class StateBuilder : IStateBuilder
        {
            private readonly AbstractState _state;

            public StateBuilder(AbstractState state)
            {
                _state = state;
            }

            public IStateBuilder SubscribeOnEntered(Action action)
            {
                // Handlers add up: subscribing the same action twice runs it twice.
                _state.Entered += action;
                return this;
            }

            public IStateBuilder SubscribeOnExited(Action action)
            {
                _state.Exited += action;
                return this;
            }
        }
    }
}
