using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Footer;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot276.Footer
{
    /// <summary>Once the free spins and the characters' features end, the footer leaves the free spins mode and is ready to spin.</summary>
    public class Slot276FooterUnlockingWorker : IWorker
    {
        private readonly ISpinStopFooter _footer;

        public Slot276FooterUnlockingWorker(ISpinStopFooter footer)
        {
            _footer = footer;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            _footer.SetFreeSpinMode(false);
            _footer.ToIdleSpin();
            return Task.CompletedTask;
        }
    }
}
