/*
 * A worker step that refreshes the free-spin counter at once and finishes straight away, without
 * waiting.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot339.FreeSpins.Indicator
{
    internal class Slot339FreeSpinsIndicatorWorker : IWorker
    {
        private readonly IFreeSpinsIndicator _freeSpinsIndicator;

        public Slot339FreeSpinsIndicatorWorker(IFreeSpinsIndicator freeSpinsIndicator)
        {
            _freeSpinsIndicator = freeSpinsIndicator;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            _freeSpinsIndicator.UpdateIndicators();
            return Task.CompletedTask;
        }
    }
}
