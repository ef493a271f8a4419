using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;

namespace TelmeRia.Slot.Slot.Slot278.ReSpinsLogic
{
    /// <summary>The footer's total win back to zero as respins start (as slot 276's reset, on the footer).</summary>
    public class Slot278TotalWinResetWorker : IWorker
    {
        private readonly ISpinStopFooter _footer;

        public Slot278TotalWinResetWorker(ISpinStopFooter footer)
        {
            _footer = footer;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            _footer.SetTotalWin(0);
            return Task.CompletedTask;
        }
    }
}
