/*
 * Shows the current free-spins multiplier on the top panel. The value is the spin response's first
 * multiplier feature when one exists, and otherwise the current mode's default multiplier from the
 * config.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot277.FreeSpins.Workers
{
    public class Slot277UpdateTopPanelMultiplierWorker : IWorker
    {
        private readonly Slot277FreeSpinsTopPanelDataProvider _dataProvider;
        private readonly Slot277FreeSpinsTopPanelScreen _topPanelScreen;

        public Slot277UpdateTopPanelMultiplierWorker(Slot277FreeSpinsTopPanelScreen topPanelScreen,
            Slot277FreeSpinsTopPanelDataProvider dataProvider)
        {
            _topPanelScreen = topPanelScreen;
            _dataProvider = dataProvider;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            UpdateMultiplier();
            return Task.CompletedTask;
        }

        public void UpdateMultiplier()
        {
            // The screen appends X to the comma-separated value, and the mode fallback throws when
            // the response's mode id has no configured type.
            double multiplier = _dataProvider.GetMultiplier();
            _topPanelScreen.SetFreeSpinsMultiplier(multiplier);
        }
    }
}
