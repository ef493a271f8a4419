/*
 * Shows the spin counter on the top panel, computed straight from the spin response as total minus
 * current free spins, plus one when the current win amount is 0. Unlike the data provider's
 * counter, it has no fallback to the configured default.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot277.FreeSpins.Workers
{
    public class Slot277UpdateTopPanelWinsCounterWorker : IWorker
    {
        private readonly Slot277FreeSpinsTopPanelScreen _topPanelScreen;
        private readonly Slot277FreeSpinsTopPanelDataProvider _dataProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot277UpdateTopPanelWinsCounterWorker(Slot277FreeSpinsTopPanelScreen topPanelScreen,
            Slot277FreeSpinsTopPanelDataProvider dataProvider,
            IResponseProvider<SpinResponse> responseProvider)
        {
            _topPanelScreen = topPanelScreen;
            _dataProvider = dataProvider;
            _responseProvider = responseProvider;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            UpdateCounter();
            return Task.CompletedTask;
        }

        public void UpdateCounter()
        {
            // The counter is computed here directly instead of through GetFreeSpinsCounter, so a
            // result below 1 is shown as it is.
            var counter = _responseProvider.Current.TotalFreeSpins - _responseProvider.Current.CurrentFreeSpins;
            // For example, 10 total and 4 current shows 6 after a winning spin and 7 after a spin
            // with no win.
            if (_dataProvider.GetWinAmount() == 0)
                counter++;
            _topPanelScreen.SetFreeSpinsCounter(counter);
        }
    }
}
