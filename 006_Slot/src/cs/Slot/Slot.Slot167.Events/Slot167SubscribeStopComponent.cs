/*
 * Turns the next exit of the stop state into an unlock and an auto spin end, but only after a Stop
 * subscription event arrives. That exit sends Slot167Events.SlotUnlock and AutoSpinEvents.End(0).
 * The handler then detaches until the next Stop message.
 */
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events;
using Slots.Common;
using AutoSpinEvents = TelmeRia.Slot.Events.AutoSpinEvents;

namespace TelmeRia.Slot.Slot.Slot167.Events
{
    public class Slot167SubscribeStopComponent :
        SlotComponent,
        IListener<Slot167SubscriptionEvents.Stop>,
        IListener<Slot167SubscriptionEvents.Unsubscribe>
    {
        private readonly IGameStateMachine<SpinResponse> _gameStateMachine;
        private readonly IEventAggregator _eventAggregator;

        public Slot167SubscribeStopComponent(
            IGameStateMachine<SpinResponse> gameStateMachine,
            IEventAggregator eventAggregator)
        {
            _gameStateMachine = gameStateMachine;
            _eventAggregator = eventAggregator;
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
            Slot167SubscriptionEvents.Stop message)
        {
            _gameStateMachine.GetStop().Exited += OnStop;
        }

        public void Handle(
            Slot167SubscriptionEvents.Unsubscribe message)
        {
            // An Unsubscribe message that arrives before the stop state exits cancels the pending
            // unlock.
            _gameStateMachine.GetStop().Exited -= OnStop;
        }

        private void OnStop()
        {
            // Detaching first makes the handler one-shot, so later exits send nothing until a new
            // Stop message.
            _gameStateMachine.GetStop().Exited -= OnStop;
            _eventAggregator.SendMessage<Slot167Events.SlotUnlock>();
            // Sent asynchronously and not awaited. The unlock message goes out before it.
            _eventAggregator.SendMessageAsync(new AutoSpinEvents.End(0));
        }

        public override void Dispose()
        {
            // Covers a Stop message that had no exit yet, so the state machine keeps no handler of
            // the disposed component.
            _gameStateMachine.GetStop().Exited -= OnStop;
            base.Dispose();
        }
    }
}
