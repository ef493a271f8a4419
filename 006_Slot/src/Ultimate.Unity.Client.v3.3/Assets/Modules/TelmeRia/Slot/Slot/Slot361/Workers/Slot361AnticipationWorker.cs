/*
 * Switches the footer to its busy-spin state when the wild anticipation controller says
 * anticipation can run, and does nothing otherwise. The work is synchronous and returns an already
 * completed task, so the token is never checked.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot361.Anticipation;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot361.Workers
{
    public class Slot361AnticipationWorker : IWorker
    {
        private readonly Slot361WildAnticipationController _anticipationController;
        private readonly ISpinStopFooter _footer;

        public Slot361AnticipationWorker(Slot361WildAnticipationController anticipationController, ISpinStopFooter footer)
        {
            _anticipationController = anticipationController;
            _footer = footer;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            if (_anticipationController.CanRunAnticipation())
            {
                _footer.ToBusySpin();
            }
            return Task.CompletedTask;
        }
    }
}
