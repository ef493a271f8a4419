using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;

namespace TelmeRia.Shared.Slot.Footer.Worker
{
    /// <summary>Puts the footer in its BusyStop state: the stop button busy (the reels stop, stop cannot be pressed).</summary>
    public class FooterToBusyStopWorker : IWorker
    {
        private readonly ISpinStopFooter _footer;

        public FooterToBusyStopWorker(ISpinStopFooter footer)
        {
            _footer = footer;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            _footer.ToBusyStop();
            return Task.CompletedTask;
        }
    }
}
