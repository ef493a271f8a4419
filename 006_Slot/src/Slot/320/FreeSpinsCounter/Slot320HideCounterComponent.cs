/*
 * Hides the free-spins counter when the state machine starts entering the "ScatterFromReSpins"
 * response state. The handler is attached in Subscribe and detached in Unsubscribe on the same
 * state, so the two calls belong together as a pair.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot290.FreeSpins.Counter;

namespace TelmeRia.Slot.Slot.Slot320.FreeSpinsCounter
{
    public class Slot320HideCounterComponent : SlotComponent
    {
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly Slot290CounterController _counterController;

        public Slot320HideCounterComponent(
            IGameStateMachine<SpinResponse> stateMachine,
            Slot290CounterController counterController)
        {
            _stateMachine = stateMachine;
            _counterController = counterController;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _stateMachine.GetResponseState("ScatterFromReSpins").Entering += OnScatterFromReSpins;
        }

        private void OnScatterFromReSpins()
        {
            _counterController.Hide();
        }

        public override void Unsubscribe()
        {
            _stateMachine.GetResponseState("ScatterFromReSpins").Entering -= OnScatterFromReSpins;
            // Detaching happens before base.Unsubscribe, which is the reverse of the order in
            // Subscribe.
            base.Unsubscribe();
        }
    }
}
