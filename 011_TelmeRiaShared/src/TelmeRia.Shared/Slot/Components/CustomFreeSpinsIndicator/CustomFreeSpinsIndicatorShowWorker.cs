using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Shared.Slot.Components.CustomFreeSpinsIndicator
{
    /// <summary>
    /// The free spins' workers' step that shows the free spins counter: at the free spins' start, or restored when the
    /// machine opens in free spins ("Indicator_Show", "Indicator_Restore").
    /// </summary>
    public class CustomFreeSpinsIndicatorShowWorker : IWorker
    {
        private readonly ICustomFreeSpinsIndicatorController _indicatorController;
        private readonly bool _isRestore;

        public CustomFreeSpinsIndicatorShowWorker(ICustomFreeSpinsIndicatorController indicatorController, bool isRestore)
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
}
