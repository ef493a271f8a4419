/*
 * A worker step that switches the footer to busy-stop and then starts the companion controller's
 * progress reaction. It returns that task, so the worker finishes when the reaction does.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot278.Companion;

namespace TelmeRia.Slot.Slot.Slot278.Progress.Workers
{
    public class Slot278CompanionReactToProgressWorker : IWorker
    {
        private readonly ISlot278CompanionController _companionController;
        private readonly ISpinStopFooter _footer;

        public Slot278CompanionReactToProgressWorker(ISlot278CompanionController companionController,
            ISpinStopFooter footer)
        {
            _companionController = companionController;
            _footer = footer;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            _footer.ToBusyStop();
            return _companionController.ReactToProgressAsync(token);
        }
    }
}
