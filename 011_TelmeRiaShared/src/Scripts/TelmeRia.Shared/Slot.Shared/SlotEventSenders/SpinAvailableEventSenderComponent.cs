/*
 * Publishes SpinAvailable each time the injected state machine starts entering its idle state, so
 * listeners learn when a new spin can be requested.
 */
using System;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Events.SpinEvents;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;
using Monosyne.Events;
using Slots.Common;

namespace TelmeRia.Shared.Slot.SlotEventSenders
{
    internal class SpinAvailableEventSenderComponent : SlotComponent
    {
        private readonly IGameStateMachine<SpinResponse> _stm;
        private readonly IEventPublisher _publisher;

        public SpinAvailableEventSenderComponent(IGameStateMachine<SpinResponse> stm, IEventPublisher publisher)
        {
            _stm = stm;
            _publisher = publisher;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            // GetIdle is called again in Unsubscribe, so the handler is only removed if the same
            // state object is returned both times.
            _stm.GetIdle().Entering += OnIdleEntered;
        }

        public override void Unsubscribe()
        {
            _stm.GetIdle().Entering -= OnIdleEntered;
            base.Unsubscribe();
        }

        private void OnIdleEntered()
        {
            _publisher.SendMessage<SpinAvailable>();
        }
    }
}
