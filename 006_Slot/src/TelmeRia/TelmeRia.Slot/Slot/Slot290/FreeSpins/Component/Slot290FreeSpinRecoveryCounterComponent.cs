/*
 * Rebuilds the free-spin counter from the current spin response when OnFreeSpinRecovery is called.
 * It switches the counter to the free-spins display and sets both the total and the current-spin
 * numbers.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using Monosyne.Events;

namespace TelmeRia.Slot.Slot.Slot290.FreeSpins.Component
{
    public class Slot290FreeSpinRecoveryCounterComponent : SlotComponent
    {
        private readonly IGameStateMachine<SpinResponse> _gameStateMachine;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Counter.Slot290CounterController _counterController;

        public Slot290FreeSpinRecoveryCounterComponent(IGameStateMachine<SpinResponse> gameStateMachine, IResponseProvider<SpinResponse> responseProvider, Counter.Slot290CounterController counterController)
        {
            _gameStateMachine = gameStateMachine;
            _responseProvider = responseProvider;
            _counterController = counterController;
        }
        
        private void OnFreeSpinRecovery(Event obj)
        {
            _counterController.FreeSpinsState();
            // ClearCounter must come before AddFreeSpins, because AddFreeSpins adds to the stored
            // total. Clearing first makes the total equal TotalFreeSpins: a stored 5 plus 12 would
            // otherwise show 17, not 12.
            _counterController.ClearCounter();
            _counterController.AddFreeSpins(_responseProvider.Current.TotalFreeSpins);
            // Uses the same current-spin formula as the regular counter, so a total of 12 with
            // CurrentFreeSpins of 12 gives 1.
            _counterController.UpdateCurrentSpins(
                _responseProvider.Current.TotalFreeSpins - _responseProvider.Current.CurrentFreeSpins + 1);
        }
    }
}
