using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;

namespace TelmeRia.Shared.Slot.Footer.Worker
{
    /// <summary>Puts the footer in its BusySpin state: the spin button busy (the reels go, spin cannot be pressed).</summary>
    public class FooterToBusySpinWorker : IWorker
    {
        private readonly ISpinStopFooter _footer;

        public FooterToBusySpinWorker(ISpinStopFooter footer)
        {
            _footer = footer;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            _footer.ToBusySpin();
            return Task.CompletedTask;
        }
    }
}
