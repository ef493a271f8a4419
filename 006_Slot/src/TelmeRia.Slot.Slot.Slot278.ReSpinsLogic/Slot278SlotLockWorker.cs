using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;

namespace TelmeRia.Slot.Slot.Slot278.ReSpinsLogic
{
    /// <summary>The "SlotLock" worker of slot 278's respins start: the footer busy, so no spin starts while respins begin (a guess from its name).</summary>
    public class Slot278SlotLockWorker : IWorker
    {
        private readonly ISpinStopFooter _footer;

        public Slot278SlotLockWorker(ISpinStopFooter footer)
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
