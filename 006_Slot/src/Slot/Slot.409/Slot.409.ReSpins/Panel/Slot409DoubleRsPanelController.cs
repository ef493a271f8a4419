/*
 * Pushes the chest rewards from the latest game response onto the re-spins panels through the
 * aggregation controller, either with their real amounts or zeroed. Each reward is routed by its
 * grid type, whose Value() string is used as the panel tag, and by its chest type. Both methods
 * read the rewards freshly on each call, so they follow whichever response is current at that
 * moment.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot409.Model;
using TelmeRia.Slot.Slot.Slot409.Model.Chest;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot409.ReSpins.Panel
{
    public class Slot409DoubleRsPanelController
    {
        private readonly Slot409ReSpinsPanelAggregationController _panelAggregationController;
        
        private readonly IResponseProvider<Slot409MaasStartGameModel> _startModel;
        private readonly IResponseProvider<Slot409MaasSpinModel> _spinModel;

        /// <summary>
        /// Prefers the spin response and falls back to the start-game response only when the spin
        /// provider has no current model, so before the first spin the start-game rewards are
        /// shown; a null start-game Current in that case throws.
        /// </summary>
        private Slot409ChestRewardsModel ChestRewardsModel => _spinModel.Current?.ChestRewards ??
                                                             _startModel.Current.ChestRewards;

        public Slot409DoubleRsPanelController(
            Slot409ReSpinsPanelAggregationController panelAggregationController,
            IResponseProvider<Slot409MaasStartGameModel> startModel,
            IResponseProvider<Slot409MaasSpinModel> spinModel)
        {
            _panelAggregationController = panelAggregationController;
            
            _startModel = startModel;
            _spinModel = spinModel;
        }

        public void SetValue()
        {
            foreach (var chestsReward in ChestRewardsModel.ChestsReward)
            {
                _panelAggregationController.SetValue(
                    chestsReward.GridType.Value(),
                    chestsReward.ChestType,
                    chestsReward.Reward);
            }
        }
        
        /// <summary>
        /// Writes 0 only for the chests listed in the current rewards; any chest not in that list
        /// keeps whatever value it last showed.
        /// </summary>
        public void ResetValue()
        {
            foreach (var chestsReward in ChestRewardsModel.ChestsReward)
            {
                _panelAggregationController.SetValue(
                    chestsReward.GridType.Value(),
                    chestsReward.ChestType,
                    0);
            }
        }
    }
}
