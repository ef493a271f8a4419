/*
 * Writes the current response's CollapsingWinAmount into the footer's total win. The re-spins end
 * worker counts the grid collection up to this same amount, so the two agree on the round's win.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;

namespace TelmeRia.Slot.Slot.Slot278.ReSpinsLogic
{
    /// <summary>On recovery the footer shows the respins' win so far (as slot 293's recovery).</summary>
    public class Slot278TotalWinRespinWorker : IWorker
    {
        private readonly ISpinStopFooter _footer;
        private readonly IResponseProvider<SpinResponse> _response;

        public Slot278TotalWinRespinWorker(ISpinStopFooter footer, IResponseProvider<SpinResponse> response)
        {
            _footer = footer;
            _response = response;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // The response is read when the worker runs, not when it is built, so each run sees
            // the latest response.
            _footer.SetTotalWin(_response.Current.CollapsingWinAmount);
            return Task.CompletedTask;
        }
    }
}
