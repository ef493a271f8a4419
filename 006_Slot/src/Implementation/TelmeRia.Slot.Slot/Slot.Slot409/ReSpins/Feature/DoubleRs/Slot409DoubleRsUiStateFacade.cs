/*
 * Restores the double re-spin UI from model data: the panel value, the counter value, and the
 * footer win amount taken from the collected win sum.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Slot.Slot.Slot409.Model;
using TelmeRia.Slot.Slot.Slot409.ReSpins.Counter;
using TelmeRia.Slot.Slot.Slot409.ReSpins.Panel;

namespace TelmeRia.Slot.Slot.Slot409.ReSpins.Feature.DoubleRs
{
    public class Slot409DoubleRsUiStateFacade
    {
        private readonly Slot409DoubleRsPanelController _rsPanelController;
        private readonly FooterWinAmountController _winAmountController;
        private readonly Slot409DoubleReSpinsCounterController _reSpinsCounterController;
        private readonly IResponseProvider<Slot409MaasStartGameModel> _startModel;
        private readonly IResponseProvider<Slot409MaasSpinModel> _spinModel;
        
        /// <summary>
        /// Uses the spin response when there is one, otherwise the start-game response. The cast to
        /// long drops fractions, so 12.7 becomes 12.
        /// </summary>
        private long CollectedWinSum => (long)(_spinModel.Current?.CollectedWinSum ?? _startModel.Current.CollectedWinSum);

        public Slot409DoubleRsUiStateFacade(Slot409DoubleRsPanelController rsPanelController,
            FooterWinAmountController winAmountController,
            Slot409DoubleReSpinsCounterController reSpinsCounterController,
            IResponseProvider<Slot409MaasStartGameModel> startModel,
            IResponseProvider<Slot409MaasSpinModel> spinModel)
        {
            _rsPanelController = rsPanelController;
            _winAmountController = winAmountController;
            _reSpinsCounterController = reSpinsCounterController;
            _startModel = startModel;
            _spinModel = spinModel;
        }

        public void SetCurrentState()
        {
            _rsPanelController.SetValue();
            _winAmountController.SetAmount(CollectedWinSum);
            _reSpinsCounterController.SetValue();
        }
    }
}
