/*
 * Shows the wilds counter on the top panel. The value is the current total-bet multiplier's
 * Multiplier, or the configured default wilds count when the service returns its Empty model.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot277.FreeSpins.Workers
{
    public class Slot277UpdateTopPanelWildsCounterWorker : IWorker
    {
        private readonly Slot277FreeSpinsTopPanelScreen _topPanelScreen;
        private readonly Slot277FreeSpinsTopPanelDataProvider _dataProvider;

        public Slot277UpdateTopPanelWildsCounterWorker(Slot277FreeSpinsTopPanelScreen topPanelScreen,
            Slot277FreeSpinsTopPanelDataProvider dataProvider)
        {
            _topPanelScreen = topPanelScreen;
            _dataProvider = dataProvider;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            UpdateWildsCounter();
            return Task.CompletedTask;
        }

        private void UpdateWildsCounter()
        {
            // The previous-counter value is not read here, so only the current multiplier affects
            // the shown count.
            int counter = _dataProvider.GetFreeSpinsWildsCounter();
            _topPanelScreen.SetWildsCounter(counter);
        }
    }
}
