/*
 * Keeps the free-spins counter in step with the spin response by passing it the response's current
 * free-spin count. This happens whenever the game state machine enters the scatter or stop state,
 * or leaves either of the two free-spin recovery states. Subscribe and Unsubscribe attach and
 * detach the same handler on the same four events, in reverse order.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot290.FreeSpins.Counter;
using MachineStates = TelmeRia.Slot.Slot.Slot310.Stm.Slot310StateMachineStates;

namespace TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.FreeSpins.Counter
{
    public class Slot310FreeSpinCounterComponent : SlotComponent
    {
        private readonly IGameStateMachine<SpinResponse> _gameStateMachine;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot290CounterController _counterController;

        public Slot310FreeSpinCounterComponent(IGameStateMachine<SpinResponse> gameStateMachine,
            IResponseProvider<SpinResponse> responseProvider,
            Slot290CounterController counterController)
        {
            _gameStateMachine = gameStateMachine;
            _responseProvider = responseProvider;
            _counterController = counterController;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            // For the recovery states the update runs on exit, while scatter and stop update on
            // entry.
            _gameStateMachine.GetResponseState(MachineStates.RecoveryHereBeMonstersFs).Exited += OnFreeSpin;
            _gameStateMachine.GetResponseState(MachineStates.RecoverySkullCrossbonesFs).Exited += OnFreeSpin;
            _gameStateMachine.GetScatter().Entered += OnFreeSpin;
            _gameStateMachine.GetStop().Entered += OnFreeSpin;
        }

        public override void Unsubscribe()
        {
            _gameStateMachine.GetStop().Entered -= OnFreeSpin;
            _gameStateMachine.GetScatter().Entered -= OnFreeSpin;
            _gameStateMachine.GetResponseState(MachineStates.RecoverySkullCrossbonesFs).Exited -= OnFreeSpin;
            _gameStateMachine.GetResponseState(MachineStates.RecoveryHereBeMonstersFs).Exited -= OnFreeSpin;
            base.Unsubscribe();
        }

        private void OnFreeSpin()
        {
            // The response is read at event time, so the counter shows whatever response is
            // current when the state changes.
            _counterController.UpdateCurrentSpins(_responseProvider.Current.CurrentFreeSpins);
        }
    }
}
