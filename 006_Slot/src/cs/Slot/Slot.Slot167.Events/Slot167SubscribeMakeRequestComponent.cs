/*
 * Arms a one-shot hook on the game state machine's make-request state. A MakeRequest subscription
 * event attaches OnMakeRequest to that state's ParamedEntered. The next time the state is entered,
 * the handler detaches itself, sends SlotLock, and then sends PrepareForFeatureSpin with the
 * featured-spin holder's IsScatterRetriggered value. An Unsubscribe event or Dispose detaches the
 * hook without sending anything.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Slot.Components;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using Slots.Common;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot167.Spins;

namespace TelmeRia.Slot.Slot.Slot167.Events
{
    public class Slot167SubscribeMakeRequestComponent :
        SlotComponent,
        IListener<Slot167SubscriptionEvents.MakeRequest>,
        IListener<Slot167SubscriptionEvents.Unsubscribe>
    {
        private readonly IGameStateMachine<SpinResponse> _gameStateMachine;
        private readonly IEventAggregator _eventAggregator;
        private readonly Slot167FeaturedSpinStateHolder _featuredSpinStateHolder;

        public Slot167SubscribeMakeRequestComponent(
            IGameStateMachine<SpinResponse> gameStateMachine,
            IEventAggregator eventAggregator,
            Slot167FeaturedSpinStateHolder featuredSpinStateHolder)
        {
            _gameStateMachine = gameStateMachine;
            _eventAggregator = eventAggregator;
            _featuredSpinStateHolder = featuredSpinStateHolder;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _eventAggregator.AddListener(this);
        }

        public override void Unsubscribe()
        {
            _eventAggregator.RemoveListener(this);
            base.Unsubscribe();
        }

        public void Handle(
            Slot167SubscriptionEvents.MakeRequest message)
        {
            // Each MakeRequest message adds another handler instance, and each removal takes off
            // one.
            _gameStateMachine.GetMakeRequest().ParamedEntered +=
                OnMakeRequest;
        }

        public void Handle(
            Slot167SubscriptionEvents.Unsubscribe message)
        {
            _gameStateMachine.GetMakeRequest().ParamedEntered -=
                OnMakeRequest;
        }

        private void OnMakeRequest(SpinResponse current, SpinResponse previous)
        {
            // Detaching first makes the hook fire once per arming.
            _gameStateMachine.GetMakeRequest().ParamedEntered -=
                OnMakeRequest;

            _eventAggregator.SendMessage<Slot167Events.SlotLock>();
            // IsScatterRetriggered is read when the state is entered, not when the hook was armed.
            _eventAggregator.SendMessage(
                new Slot167Events.PrepareForFeatureSpin(_featuredSpinStateHolder.IsScatterRetriggered));
        }

        public override void Dispose()
        {
            _gameStateMachine.GetMakeRequest().ParamedEntered -=
                OnMakeRequest;
            
            base.Dispose();
        }
    }
}
