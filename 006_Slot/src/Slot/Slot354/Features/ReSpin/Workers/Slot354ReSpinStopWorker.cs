using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot354.Features.ReSpin.Workers
{
    /// <summary>A re-spin's stop: its new sticky icons, locked zones and top wheel are processed (as Slot336ReSpinStopWorker).</summary>
    internal class Slot354ReSpinStopWorker : IWorker
    {
        private readonly ISlot354ReSpinProcessor _reSpinProcessor;

        public Slot354ReSpinStopWorker(ISlot354ReSpinProcessor reSpinProcessor)
        {
            _reSpinProcessor = reSpinProcessor;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            return _reSpinProcessor.ProcessAsync(token, false);
        }
    }
}
