/*
 * Whenever the state machine enters its "BeginRespins" state, this publishes a re-spins start
 * event with no payload through the event aggregator.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using Monosyne.Fsm;
using Slots.Common;

namespace TelmeRia.Shared.Slot.RespinsSlot.EventSenders
{
    /// <summary>Tells the slot's listeners that the re-spins begin (on entering the BeginRespins state).</summary>
    public class ReSpinsStartEventSenderComponent : SlotComponent
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IGameStateMachine<SpinResponse> _gameStateMachine;
        private BaseState _state;

        public ReSpinsStartEventSenderComponent(IEventAggregator eventAggregator, IGameStateMachine<SpinResponse> gameStateMachine)
        {
            _eventAggregator = eventAggregator;
            _gameStateMachine = gameStateMachine;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            // The state is kept in a field so that Unsubscribe detaches from the same state
            // object; calling Unsubscribe before Subscribe would dereference a null field.
            _state = _gameStateMachine.GetState<BaseState>("BeginRespins");
            _state.Entered += SendMessage;
        }

        public override void Unsubscribe()
        {
            _state.Entered -= SendMessage;
            base.Unsubscribe();
        }

        private void SendMessage()
        {
            // A new event object is sent on every entry, so entering the state twice sends two
            // start events.
            _eventAggregator.SendMessage(new TelmeRia.Slot.Events.RespinEvents.Start());
        }
    }
}
