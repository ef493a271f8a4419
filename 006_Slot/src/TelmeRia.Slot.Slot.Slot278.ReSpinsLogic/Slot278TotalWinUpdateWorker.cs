/*
 * Sets the footer's total win from the current response's WinAmount, where the recovery and end
 * workers use CollapsingWinAmount instead.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;

namespace TelmeRia.Slot.Slot.Slot278.ReSpinsLogic
{
    /// <summary>The footer shows the win of the spin that starts respins.</summary>
    public class Slot278TotalWinUpdateWorker : IWorker
    {
        private readonly ISpinStopFooter _footer;
        private readonly IResponseProvider<SpinResponse> _response;

        public Slot278TotalWinUpdateWorker(ISpinStopFooter footer, IResponseProvider<SpinResponse> response)
        {
            _footer = footer;
            _response = response;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // The response is read at run time, so it is the spin in hand, not the one current at
            // construction.
            _footer.SetTotalWin(_response.Current.WinAmount);
            return Task.CompletedTask;
        }
    }
}
