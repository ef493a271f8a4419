/*
 * Forwards game state-machine activity to the event aggregator. Subscribe registers every state
 * and every transition from the holders with the two observers. It then routes the observers'
 * entering, entered and exited events to one handler. That handler wraps each notification in
 * SlotEvents.StateMachineUpdated and sends it. Unsubscribe detaches the handlers first and then
 * unregisters transitions and states.
 */
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Shared.Slot.Events;
using Monosyne.Fsm;
using Slots.Common;
using System;

namespace TelmeRia.Slot.Components.StateMachine
{
    public class StateMachineObserverComponent : SlotComponent
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IStateMachineStateHolder _stateHolder;
        private readonly IStateMachineTransitionHolder _transitionHolder;
        private readonly StateMachineStatesObserver _stateObserver;
        private readonly StateMachineTransitionsObserver _transitionsObserver;

        public StateMachineObserverComponent(IEventAggregator eventAggregator, IStateMachineStateHolder stateHolder, IStateMachineTransitionHolder transitionHolder,
            StateMachineStatesObserver stateObserver, StateMachineTransitionsObserver transitionsObserver)
        {
            _eventAggregator = eventAggregator;
            _stateObserver = stateObserver;
            _transitionsObserver = transitionsObserver;
            _stateHolder = stateHolder;
            _transitionHolder = transitionHolder;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            foreach (var state in _stateHolder.States)
            {
                _stateObserver.SubscribeStateEvents(state);
            }

            foreach (var transition in _transitionHolder.Transitions)
            {
                _transitionsObserver.SubscribeTransitionEvents(transition);
            }

            // All three events share one handler, so receivers tell them apart only by the
            // notification's contents.
            _transitionsObserver.StateEntering += OnStateMachineUpdated;
            _stateObserver.StateEntered += OnStateMachineUpdated;
            _transitionsObserver.StateExited += OnStateMachineUpdated;
        }

        public override void Unsubscribe()
        {
            // Handlers are removed before the per-item unsubscription, the reverse of Subscribe.
            _transitionsObserver.StateEntering -= OnStateMachineUpdated;
            _stateObserver.StateEntered -= OnStateMachineUpdated;
            _transitionsObserver.StateExited -= OnStateMachineUpdated;
            foreach (var transition in _transitionHolder.Transitions)
            {
                _transitionsObserver.UnsubscribeTransitionEvents(transition);
            }

            foreach (var state in _stateHolder.States)
            {
                // The counterpart to SubscribeStateEvents is UnsubscribeStateEntered.
                _stateObserver.UnsubscribeStateEntered(state);
            }
            base.Unsubscribe();
        }

        private void OnStateMachineUpdated(StateTransitionNotification notification)
        {
            var updatedEvent = new SlotEvents.StateMachineUpdated(notification);
            // Sent synchronously, so subscribers run before the state change continues.
            _eventAggregator.SendMessage(updatedEvent);
        }
    }
}
