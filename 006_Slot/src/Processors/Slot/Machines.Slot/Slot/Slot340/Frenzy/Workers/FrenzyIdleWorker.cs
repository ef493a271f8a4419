/*
 * Worker for the frenzy idle state. It only returns the footer to idle spin and finishes at once.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;

namespace TelmeRia.Slot.Slot.Slot340.Frenzy.Workers
{
    internal class FrenzyIdleWorker : IWorker
    {
        private readonly ISpinStopFooter _footer;

        public FrenzyIdleWorker(ISpinStopFooter footer)
        {
            _footer = footer;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            _footer.ToIdleSpin();
            return Task.CompletedTask;
        }
    }
}
