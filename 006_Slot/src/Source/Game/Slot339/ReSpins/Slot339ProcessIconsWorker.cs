/*
 * Runs the two re-spin icon steps as one worker: plus-one icons are processed first, and icons are
 * stuck only after that task completes. Both calls share the same token, and if the first await
 * throws, the sticking step does not run.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot339.ReSpins.StickyIcons;
using TelmeRia.Slot.Slot.Slot339.ReSpins.StickyIcons.IconProcessors;

namespace TelmeRia.Slot.Slot.Slot339.ReSpins
{
    internal class Slot339ProcessIconsWorker : IWorker
    {
        private readonly Slot339PlusOneIconsProcessor _plusOneIconsProcessor;

        private readonly Slot339StickyIconsController _stickyIconsController;

        public Slot339ProcessIconsWorker(Slot339PlusOneIconsProcessor plusOneIconsProcessor,
            Slot339StickyIconsController stickyIconsController)
        {
            _plusOneIconsProcessor = plusOneIconsProcessor;
            _stickyIconsController = stickyIconsController;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            await _plusOneIconsProcessor.ProcessIconsAsync(token);
            await _stickyIconsController.StickIconsAsync(token);
        }
    }
}
