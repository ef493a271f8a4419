using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;

namespace TelmeRia.Shared.Slot.Footer.Worker
{
    /// <summary>Puts the footer in its IdleStop state: the stop button ready to stop the reels.</summary>
    public class FooterToIdleStopWorker : IWorker
    {
        private readonly ISpinStopFooter _footer;

        public FooterToIdleStopWorker(ISpinStopFooter footer)
        {
            _footer = footer;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            _footer.ToIdleStop();
            return Task.CompletedTask;
        }
    }
}
