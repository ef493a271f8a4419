/*
 * Worker for a frenzy animation step. It switches the footer to idle-stop, then awaits the desync
 * check, then runs the frenzy processor, all with the same cancellation token.
 */
namespace TelmeRia.Slot.Slot.Slot340.Frenzy.Workers
{
    using Slots.Common.Helpers;
    using TelmeRia.Shared.Slot.WorkersInfra.Workers;
    using TelmeRia.Slot.Footer;
    using TelmeRia.Slot.Slot.Slot340.Frenzy.Processor;
    using System.Threading;
    using System.Threading.Tasks;

    internal class FrenzyAnimWorker : IWorker
    {
        private readonly IFrenzyDesyncController _desyncController;
        private readonly IFrenzyProcessor _frenzyProcessor;
        private readonly ISpinStopFooter _footer;

        public FrenzyAnimWorker(
            IFrenzyDesyncController desyncController,
            IFrenzyProcessor frenzyProcessor,
            ISpinStopFooter footer)
        {
            _desyncController = desyncController;
            _frenzyProcessor = frenzyProcessor;
            _footer = footer;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            // Footer OFF Stop Button
            _footer.ToIdleStop();

            // Handle desync
            await _desyncController.CheckDesyncStatusAsync(token);

            // Starts only after the desync check has finished. If the check throws or is
            // cancelled, the processor never runs.
            await _frenzyProcessor.ProcessAsync(token);
        }
    }
}
