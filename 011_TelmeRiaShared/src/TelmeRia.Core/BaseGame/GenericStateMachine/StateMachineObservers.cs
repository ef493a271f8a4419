using System;
using System.Collections.Generic;
using Monosyne.Fsm;

namespace TelmeRia.Core.BaseGame.GenericStateMachine
{
    /// <summary>The states of the game state machine that its observers watch.</summary>
    public interface IStateMachineStateHolder
    {
        IEnumerable<AbstractState> States { get; }
    }

    /// <summary>The transitions of the game state machine that its observers watch.</summary>
    public interface IStateMachineTransitionHolder
    {
        IEnumerable<AbstractTransition> Transitions { get; }
    }

    /// <summary>What moved in the game state machine: the state entered or left, and the transition that moved it (if one did).</summary>
    public class StateTransitionNotification
    {
        public StateTransitionNotification(AbstractState state, AbstractTransition transition = null)
        {
            State = state;
            Transition = transition;
        }

        public AbstractState State { get; }

        public AbstractTransition Transition { get; }
    }

    /// <summary>Tells when one of the states it subscribed to is entered.</summary>
    public class StateMachineStatesObserver
    {
        private readonly Dictionary<AbstractState, Action> _handlers = new Dictionary<AbstractState, Action>();

        public event Action<StateTransitionNotification> StateEntered;

        public void SubscribeStateEvents(AbstractState state)
        {
            if (_handlers.ContainsKey(state))
                return;

            Action handler = () => StateEntered?.Invoke(new StateTransitionNotification(state));
            _handlers[state] = handler;
            state.Entered += handler;
        }

        public void UnsubscribeStateEntered(AbstractState state)
        {
            if (_handlers.TryGetValue(state, out var handler))
            {
                state.Entered -= handler;
                _handlers.Remove(state);
            }
        }
    }

    /// <summary>Tells when one of the transitions it subscribed to fires (the state it enters) and has finished (the state it left).</summary>
    public class StateMachineTransitionsObserver
    {
        private readonly Dictionary<AbstractTransition, (Action Fired, Action Finished)> _handlers =
            new Dictionary<AbstractTransition, (Action, Action)>();

        public event Action<StateTransitionNotification> StateEntering;

        public event Action<StateTransitionNotification> StateExited;

        public void SubscribeTransitionEvents(AbstractTransition transition)
        {
            if (_handlers.ContainsKey(transition))
                return;

            Action fired = () => StateEntering?.Invoke(new StateTransitionNotification(transition.Target, transition));
            Action finished = () => StateExited?.Invoke(new StateTransitionNotification(transition.Source, transition));
            _handlers[transition] = (fired, finished);
            transition.Fired += fired;
            transition.Finished += finished;
        }

        public void UnsubscribeTransitionEvents(AbstractTransition transition)
        {
            if (_handlers.TryGetValue(transition, out var handlers))
            {
                transition.Fired -= handlers.Fired;
                transition.Finished -= handlers.Finished;
                _handlers.Remove(transition);
            }
        }
    }
}
