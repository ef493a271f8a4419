/*
 * On each entry into the state machine's "RespinsRecovery" state, this publishes a re-spins
 * recovery event through the event aggregator, carrying the current response's re-spin count and
 * total re-spins.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using Monosyne.Fsm;
using Slots.Common;

namespace TelmeRia.Shared.Slot.RespinsSlot.EventSenders
{
    /// <summary>Tells the slot's listeners that the game resumes in re-spins (on entering the RespinsRecovery state), with the re-spins left and in all.</summary>
    public class ReSpinsRecoveryEventSenderComponent : SlotComponent
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IGameStateMachine<SpinResponse> _gameStateMachine;
        private BaseState _state;

        public ReSpinsRecoveryEventSenderComponent(IEventAggregator eventAggregator, IGameStateMachine<SpinResponse> gameStateMachine)
        {
            _eventAggregator = eventAggregator;
            _gameStateMachine = gameStateMachine;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            // Unsubscribe detaches from this field, so calling Unsubscribe before Subscribe would
            // dereference a null state.
            _state = _gameStateMachine.GetState<BaseState>("RespinsRecovery");
            _state.Entered += SendMessage;
        }

        public override void Unsubscribe()
        {
            _state.Entered -= SendMessage;
            base.Unsubscribe();
        }

        private void SendMessage()
        {
            // The response is read at entry time rather than cached, so the event carries the
            // counts from the response that is current when recovery starts.
            var response = _gameStateMachine.ResponseHolder.CurrentResponse;
            _eventAggregator.SendMessage(new TelmeRia.Core.EventArgs.ReSpins.Recovery(response.ReSpinCount, response.TotalReSpins));
        }
    }
}
