/*
 * Forwards the game state machine's re-spin states to the re-spins counter's controller. It
 * handles the begin, recovery, re-spin and end states, and detaches from exactly those four in
 * Unsubscribe. A recovery calls ShowIndicator with true and a fresh start with false, which
 * selects the static or the show state. Each re-spin writes the response's ReSpinCount into the
 * counter.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;

namespace TelmeRia.Shared.Slot.Components.CustomReSpinsIndicator
{
    /// <summary>
    /// Drives the re-spins counter from the game state machine: shows it when the re-spins begin (or are recovered), sets
    /// the count left on every re-spin and hides it when they end.
    /// </summary>
    public class CustomReSpinsIndicatorComponent : SlotComponent
    {
        /// <summary>
        /// Provides the four re-spin states through its accessor methods.
        /// </summary>
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly IResponseProvider<SpinResponse> _spinResponseProvider;
        private readonly ICustomReSpinsIndicatorController _reSpinsIndicatorController;

        public CustomReSpinsIndicatorComponent(IGameStateMachine<SpinResponse> stateMachine,
            IResponseProvider<SpinResponse> spinResponseProvider,
            ICustomReSpinsIndicatorController reSpinsIndicatorController)
        {
            _stateMachine = stateMachine;
            _spinResponseProvider = spinResponseProvider;
            _reSpinsIndicatorController = reSpinsIndicatorController;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            // These are added after the base subscribes, and removed before the base unsubscribes.
            _stateMachine.GetBeginReSpins().Entered += OnBeginReSpins;
            _stateMachine.GetReSpinsRecovery().Entered += OnReSpinsRecovery;
            _stateMachine.GetReSpins().Entered += OnReSpin;
            _stateMachine.GetEndOfReSpins().Entered += OnEndOfReSpins;
        }

        public override void Unsubscribe()
        {
            _stateMachine.GetBeginReSpins().Entered -= OnBeginReSpins;
            _stateMachine.GetReSpinsRecovery().Entered -= OnReSpinsRecovery;
            _stateMachine.GetReSpins().Entered -= OnReSpin;
            _stateMachine.GetEndOfReSpins().Entered -= OnEndOfReSpins;
            base.Unsubscribe();
        }

        private void OnBeginReSpins()
        {
            // Fresh re-spins: the show state, not the static one.
            _reSpinsIndicatorController.ShowIndicator(false);
        }

        private void OnReSpinsRecovery()
        {
            _reSpinsIndicatorController.ShowIndicator(true);
        }

        private void OnReSpin()
        {
            // A missing response leaves the displayed count unchanged.
            if (_spinResponseProvider.Current != null)
            {
                // ReSpinCount is the number of re-spins left, not the total.
                _reSpinsIndicatorController.UpdateIndicator(_spinResponseProvider.Current.ReSpinCount);
            }
        }

        private void OnEndOfReSpins()
        {
            _reSpinsIndicatorController.HideIndicator();
        }
    }
}
