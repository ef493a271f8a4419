/*
 * Forwards the game state machine's free-spin states to the counter's controller. Subscribe adds
 * one handler to each of four states, and Unsubscribe removes the same four, so the two calls must
 * be paired. A recovery passes true to ShowIndicator and a fresh start passes false. With the
 * default controller, that chooses the static state over the show animation, and both paths first
 * fill in the count from the current response.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;

namespace TelmeRia.Shared.Slot.Components.CustomFreeSpinsIndicator
{
    /// <summary>
    /// Drives the free spins counter from the game state machine: shows it when the free spins begin (or are recovered),
    /// sets the count left on every free spin and hides it when they end.
    /// </summary>
    public class CustomFreeSpinsIndicatorComponent : SlotComponent
    {
        /// <summary>
        /// Its state accessors supply the four states whose Entered events are handled here.
        /// </summary>
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly IResponseProvider<SpinResponse> _spinResponseProvider;
        /// <summary>
        /// Owns the counter's scene nodes; this component only decides when it is shown, updated
        /// and hidden.
        /// </summary>
        private readonly ICustomFreeSpinsIndicatorController _freeSpinsIndicatorController;

        public CustomFreeSpinsIndicatorComponent(IGameStateMachine<SpinResponse> stateMachine,
            IResponseProvider<SpinResponse> spinResponseProvider,
            ICustomFreeSpinsIndicatorController freeSpinsIndicatorController)
        {
            _stateMachine = stateMachine;
            _spinResponseProvider = spinResponseProvider;
            _freeSpinsIndicatorController = freeSpinsIndicatorController;
        }

        public override void Subscribe()
        {
            // The base subscribes first here and unsubscribes last in Unsubscribe, so the two
            // orders mirror each other.
            base.Subscribe();
            _stateMachine.GetBeginFreeSpins().Entered += OnBeginFreeSpins;
            _stateMachine.GetFreeSpinRecovery().Entered += OnFreeSpinRecovery;
            _stateMachine.GetFreeSpin().Entered += OnFreeSpin;
            _stateMachine.GetEndOfFreeSpins().Entered += OnEndOfFreeSpins;
        }

        public override void Unsubscribe()
        {
            _stateMachine.GetBeginFreeSpins().Entered -= OnBeginFreeSpins;
            _stateMachine.GetFreeSpinRecovery().Entered -= OnFreeSpinRecovery;
            _stateMachine.GetFreeSpin().Entered -= OnFreeSpin;
            _stateMachine.GetEndOfFreeSpins().Entered -= OnEndOfFreeSpins;
            base.Unsubscribe();
        }

        private void OnBeginFreeSpins()
        {
            // False: a fresh start, so the controller posts its show state rather than the static
            // one.
            _freeSpinsIndicatorController.ShowIndicator(false);
        }

        private void OnFreeSpinRecovery()
        {
            _freeSpinsIndicatorController.ShowIndicator(true);
        }

        private void OnFreeSpin()
        {
            // With no response yet, the counter keeps its old text.
            if (_spinResponseProvider.Current != null)
            {
                // Shows the free spins left, as the current response reports them.
                _freeSpinsIndicatorController.UpdateIndicator(_spinResponseProvider.Current.CurrentFreeSpins);
            }
        }

        private void OnEndOfFreeSpins()
        {
            _freeSpinsIndicatorController.HideIndicator();
        }
    }
}
