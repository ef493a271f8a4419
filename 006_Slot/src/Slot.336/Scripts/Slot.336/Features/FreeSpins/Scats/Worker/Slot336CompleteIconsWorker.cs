/*
 * Worker step that runs the scatter processor's completion: the footer win update, then finishing
 * and resetting the Green, Red and Blue icon controllers.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot336.Features.FreeSpins.Scats.Processor;

namespace TelmeRia.Slot.Slot.Slot336.Features.FreeSpins.Scats.Worker
{
    public class Slot336CompleteIconsWorker : IWorker
    {
        private readonly ISlot336ScatIconsProcessor _processor;

        public Slot336CompleteIconsWorker(ISlot336ScatIconsProcessor processor)
        {
            _processor = processor;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            return _processor.CompleteIconsAsync(token);
        }
    }
}
