/*
 * Restores the free-spins counter when re-spins resume from recovery or begin normally. One
 * handler is attached to both the re-spins recovery state and the begin re-spins state. It reads
 * the current response's free-spin count, pushes a corrected value to the shared counter
 * controller, and then switches the controller to free-spins state.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot290.FreeSpins.Counter;

namespace TelmeRia.Slot.Slot.Slot320.FreeSpinsCounter
{
    public class Slot320RecoveryCounterComponent : SlotComponent
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly Slot290CounterController _counterController;
        private readonly ISlotStateProvider _slotState;

        public Slot320RecoveryCounterComponent(
            IResponseProvider<SpinResponse> responseProvider,
            IGameStateMachine<SpinResponse> stateMachine,
            Slot290CounterController counterController,
            ISlotStateProvider slotState)
        {
            _responseProvider = responseProvider;
            _stateMachine = stateMachine;
            _counterController = counterController;
            _slotState = slotState;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _stateMachine.GetReSpinsRecovery().Entered += OnReSpinsRecovery;
            _stateMachine.GetBeginReSpins().Entered += OnReSpinsRecovery;
        }

        private void OnReSpinsRecovery()
        {
            var freeSpinCount = _responseProvider.Current.FreeSpins.Count;
            // With no free spins remaining, the counter is left untouched.
            if (freeSpinCount > 0)
            {
                // When the total differs from the remaining count, one is subtracted. Total 10
                // with 7 remaining shows 6, while total 10 with 10 remaining shows 10.
                var currentSpin = _responseProvider.Current.TotalFreeSpins != _responseProvider.Current.FreeSpins.Count ? freeSpinCount - 1 : freeSpinCount;
                _counterController.UpdateCurrentSpins(currentSpin);
                _counterController.FreeSpinsState();
            }
        }

        public override void Unsubscribe()
        {
            _stateMachine.GetReSpinsRecovery().Entered -= OnReSpinsRecovery;
            _stateMachine.GetBeginReSpins().Entered -= OnReSpinsRecovery;
            base.Unsubscribe();
        }
    }
}
