/*
 * On entering the recovery state, sets the counter panel to the current response's free spins
 * count and then shows it. A resumed free spins session thus starts with the right number on
 * screen.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;

namespace TelmeRia.Slot.Slot.Slot268.FreeSpin
{
    /// <summary>The "FreeSpinRecovery" state: the counter panel shows the free spins left.</summary>
    internal class Slot268FreeSpinRecoveryStateController : StateMachineStateControllerBase
    {
        private readonly Slot268FreeSpinCounterPanelController _panelController;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        protected override string StateName => "FreeSpinRecovery";

        public Slot268FreeSpinRecoveryStateController(Slot268FreeSpinCounterPanelController panelController, IResponseProvider<SpinResponse> responseProvider)
        {
            _panelController = panelController;
            _responseProvider = responseProvider;
        }

        internal override AbstractIntervalAction GetStateEnterAction()
        {
            // The lambda runs only when the action itself runs, so the response is read at that
            // moment, not when the action is built.
            return new FuncIntervalAction(() =>
            {
                // Current and its FreeSpins must not be null here, since neither is checked; the
                // count is set before Show.
                _panelController.UpdateCounter(_responseProvider.Current.FreeSpins.Count);
                _panelController.Show();
            }, true);
        }
    }
}
