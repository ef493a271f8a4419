/*
 * Adds one behaviour to the footer event sender: when the state machine leaves its end-of-re-spins
 * state, the footer stop message is sent. The handler is attached after the base subscriptions and
 * removed after the base unsubscriptions, so Subscribe and Unsubscribe are meant to be called in
 * pairs.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Shared.Slot.SlotEventSenders;

namespace TelmeRia.Slot.Slot.Slot137.Footer
{
    class Slot137FooterEventSenderComponent : FooterEventSenderComponent
    {
        protected readonly IGameStateMachine<SpinResponse> StateMachine;
        
        public Slot137FooterEventSenderComponent(IGameStateMachine<SpinResponse> stateMachine)
        {
            StateMachine = stateMachine;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            StateMachine.GetEndOfReSpins().Exited += OnEndOfReSpins;
        }

        public override void Unsubscribe()
        {
            base.Unsubscribe();
            StateMachine.GetEndOfReSpins().Exited -= OnEndOfReSpins;
        }

        /// <summary>
        /// Runs on every exit from the end-of-re-spins state, whatever the next state is.
        /// </summary>
        private void OnEndOfReSpins()
        {
            SendStopMessage();
        }
    }
}
