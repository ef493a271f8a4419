using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Shared.Slot.Components.CustomReSpinsIndicator
{
    /// <summary>
    /// The re-spins' workers' step that shows the re-spins counter: at the re-spins' start, or restored when the machine
    /// opens in re-spins ("Respins_Indicator_Show", "Respins_Indicator_Restore"), as the free spins counter's.
    /// </summary>
    public class CustomReSpinsIndicatorShowWorker : IWorker
    {
        private readonly ICustomReSpinsIndicatorController _indicatorController;
        private readonly bool _isRestore;

        public CustomReSpinsIndicatorShowWorker(ICustomReSpinsIndicatorController indicatorController, bool isRestore)
        {
            _indicatorController = indicatorController;
            _isRestore = isRestore;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            _indicatorController.ShowIndicator(_isRestore);
            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// The re-spin's step of the counter ("Respins_Indicator_Retrigger"): it shows the re-spins left, and plays the extra
    /// spins won when the re-spins were re-triggered (their total grew since the last answer).
    /// </summary>
    public class CustomReSpinsIndicatorRetriggerWorker : IWorker
    {
        private readonly ICustomReSpinsIndicatorController _indicatorController;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public CustomReSpinsIndicatorRetriggerWorker(ICustomReSpinsIndicatorController indicatorController,
            IResponseProvider<SpinResponse> responseProvider)
        {
            _indicatorController = indicatorController;
            _responseProvider = responseProvider;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            var current = _responseProvider.Current;
            _indicatorController.UpdateIndicator(current.ReSpinCount);
            if (_responseProvider.Previous != null && current.TotalReSpins > _responseProvider.Previous.TotalReSpins)
            {
                await _indicatorController.PlayExtraSpinsWonAsync(token);
            }
        }
    }
}
