/*
 * Worker step for a free spin's scatter icons. New collection icons are processed first, and only
 * after all of them finish are the remaining cash icons revealed and their values added to the
 * footer win. A cancellation or failure in the first step stops the second from starting.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot336.Features.FreeSpins.Scats.Controller;
using TelmeRia.Slot.Slot.Slot336.Features.FreeSpins.Scats.Processor;

namespace TelmeRia.Slot.Slot.Slot336.Features.FreeSpins.Scats.Worker
{
    public class Slot336ProcessIconsWorker : IWorker
    {
        private readonly Slot336ScatIconRevealController _extraIconRevealController;
        private readonly ISlot336ScatIconsProcessor _processor;

        public Slot336ProcessIconsWorker(
            Slot336ScatIconRevealController extraIconRevealController,
            ISlot336ScatIconsProcessor processor)
        {
            _extraIconRevealController = extraIconRevealController;
            _processor = processor;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            await _processor.ProcessIconsAsync(token);
            await _extraIconRevealController.ProcessIconsAsync(token);
        }
    }
}
