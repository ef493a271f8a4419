/*
 * Copies the bet of the current spin response into the footer's total bet as one synchronous
 * worker step.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;

namespace TelmeRia.Slot.Slot.Slot277.ScatterGame.Workers
{
    public class Slot277SetLastBetWorker : IWorker
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ISpinStopFooter _footer;

        public Slot277SetLastBetWorker(
            IResponseProvider<SpinResponse> responseProvider,
            ISpinStopFooter footer)
        {
            _responseProvider = responseProvider;
            _footer = footer;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // Reads Bet.Value from whichever response the provider holds as Current when the step
            // runs. The token is ignored and a completed task is returned.
            _footer.SetTotalBet(_responseProvider.Current.Bet.Value);
            return Task.CompletedTask;
        }
    }
}
