using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Components.BigIcon.Processor
{
    /// <summary>
    /// The work of the big icons state: plays the big icons of the spin.
    /// </summary>
    public class BigIconWorker : IWorker
    {
        private readonly IBigIconProcessor _bigIconProcessor;

        public BigIconWorker(IBigIconProcessor bigIconProcessor)
        {
            _bigIconProcessor = bigIconProcessor;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            return _bigIconProcessor.ProcessIconsAsync(token);
        }
    }
}
