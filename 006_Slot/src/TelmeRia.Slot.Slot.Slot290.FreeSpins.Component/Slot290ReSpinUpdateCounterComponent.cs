/*
 * Refreshes the re-spin counter with the current response's ReSpinCount whenever the state machine
 * enters either the re-spins state or the "ReSpinFeature" response state. Both states share one
 * handler, attached in Subscribe and detached in Unsubscribe, so only entries that happen while
 * subscribed update the counter.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot290.FreeSpins.Counter;

namespace TelmeRia.Slot.Slot.Slot290.FreeSpins.Component
{
    public class Slot290ReSpinUpdateCounterComponent : SlotComponent
    {
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot290CounterController _counterController;

        public Slot290ReSpinUpdateCounterComponent(IGameStateMachine<SpinResponse> stateMachine, IResponseProvider<SpinResponse> responseProvider, Slot290CounterController counterController)
        {
            _stateMachine = stateMachine;
            _responseProvider = responseProvider;
            _counterController = counterController;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _stateMachine.GetReSpins().Entering += OnReSpinsEntered;
            _stateMachine.GetResponseState("ReSpinFeature").Entering += OnReSpinsEntered;
        }

        public override void Unsubscribe()
        {
            base.Unsubscribe();
            _stateMachine.GetResponseState("ReSpinFeature").Entering -= OnReSpinsEntered;
            _stateMachine.GetReSpins().Entering -= OnReSpinsEntered;
        }

        private void OnReSpinsEntered()
        {
            // The count comes from the response that is current at the moment the state is
            // entered, so the counter reflects the spin being processed.
            _counterController.UpdateReSpins(_responseProvider.Current.ReSpinCount);
        }
    }
}
