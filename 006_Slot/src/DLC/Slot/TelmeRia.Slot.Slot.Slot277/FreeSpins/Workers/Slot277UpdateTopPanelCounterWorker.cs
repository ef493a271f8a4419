/*
 * Shows the remaining free spins on the top panel, using the data provider's count. That count
 * falls back to the configured default when total minus current is below 1.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot277.FreeSpins.Workers
{
    public class Slot277UpdateTopPanelCounterWorker : IWorker
    {
        private readonly Slot277FreeSpinsTopPanelScreen _topPanelScreen;
        private readonly Slot277FreeSpinsTopPanelDataProvider _dataProvider;

        public Slot277UpdateTopPanelCounterWorker(Slot277FreeSpinsTopPanelScreen topPanelScreen,
            Slot277FreeSpinsTopPanelDataProvider dataProvider)
        {
            _topPanelScreen = topPanelScreen;
            _dataProvider = dataProvider;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            UpdateCounter();
            return Task.CompletedTask;
        }

        public void UpdateCounter()
        {
            // For example, 12 total and 5 played shows 7, and 12 and 12 shows the default.
            int counter = _dataProvider.GetFreeSpinsCounter();
            _topPanelScreen.SetFreeSpinsCounter(counter);
        }
    }
}
