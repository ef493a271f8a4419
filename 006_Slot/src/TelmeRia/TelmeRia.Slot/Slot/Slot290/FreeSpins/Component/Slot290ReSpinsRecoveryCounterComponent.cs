/*
 * Restores the re-spin counter from the current spin response while the state machine enters the
 * re-spins recovery state. The handler is attached to that state's Entering event, unlike the
 * Entered handlers used by the end-of-spins components. Subscribe adds the handler and Unsubscribe
 * removes it.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot290.FreeSpins.Component
{
    public class Slot290ReSpinsRecoveryCounterComponent : SlotComponent
    {
        private readonly IGameStateMachine<SpinResponse> _gameStateMachine;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Counter.Slot290CounterController _counterController;

        public Slot290ReSpinsRecoveryCounterComponent(IGameStateMachine<SpinResponse> gameStateMachine, IResponseProvider<SpinResponse> responseProvider, Counter.Slot290CounterController counterController)
        {
            _gameStateMachine = gameStateMachine;
            _responseProvider = responseProvider;
            _counterController = counterController;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _gameStateMachine.GetReSpinsRecovery().Entering += OnReSpinRecovery;
        }

        public override void Unsubscribe()
        {
            _gameStateMachine.GetReSpinsRecovery().Entering -= OnReSpinRecovery;
            base.Unsubscribe();
        }

        private void OnReSpinRecovery()
        {
            _counterController.ReSpinsState();
            // ReSpinsState first writes the previously stored re-spin total. UpdateReSpins then
            // replaces that total with the response's ReSpinCount and rewrites the text, so the
            // old value shows only between these two calls.
            _counterController.UpdateReSpins(_responseProvider.Current.ReSpinCount);
            // Falls back to 1 when the response carries no ascending re-spin count feature.
            _counterController.UpdateCurrentSpins(_responseProvider.Current.GetAscendingReSpinCountFeature()?.CurrentReSpinNumber ?? 1);
        }
    }
}
