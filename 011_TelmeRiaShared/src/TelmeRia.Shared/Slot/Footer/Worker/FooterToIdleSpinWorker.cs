using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;

namespace TelmeRia.Shared.Slot.Footer.Worker
{
    /// <summary>Puts the footer in its IdleSpin state: the spin button ready for the next spin.</summary>
    public class FooterToIdleSpinWorker : IWorker
    {
        private readonly ISpinStopFooter _footer;

        public FooterToIdleSpinWorker(ISpinStopFooter footer)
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
