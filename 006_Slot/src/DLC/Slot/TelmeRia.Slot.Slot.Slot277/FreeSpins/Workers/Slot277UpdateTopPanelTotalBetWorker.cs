/*
 * Shows the bet on the top panel in shortened form. It takes the total bet of the active total-bet
 * multiplier, or the bet manager's total feature value when the multiplier service returns its
 * Empty model.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot277.FreeSpins.Workers
{
    public class Slot277UpdateTopPanelTotalBetWorker : IWorker
    {
        private readonly Slot277FreeSpinsTopPanelScreen _topPanelScreen;
        private readonly Slot277FreeSpinsTopPanelDataProvider _dataProvider;

        public Slot277UpdateTopPanelTotalBetWorker(Slot277FreeSpinsTopPanelScreen topPanelScreen,
            Slot277FreeSpinsTopPanelDataProvider dataProvider)
        {
            _topPanelScreen = topPanelScreen;
            _dataProvider = dataProvider;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            UpdateTotalBet();
            return Task.CompletedTask;
        }

        public void UpdateTotalBet()
        {
            _topPanelScreen.SetBetValue(_dataProvider.GetFeatureBetValue());
        }
    }
}
