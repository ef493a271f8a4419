/*
 * Worker step that puts the free-spins amount from the current spin response into the footer
 * total.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot369.FreeSpins.Workers
{
    public class Slot369FreeSpinsAmountToFooterWorker : IWorker
    {
        private IResponseProvider<SpinResponse> _responseProvider;
        private IFooterWinAmountController _totalWinController;

        public Slot369FreeSpinsAmountToFooterWorker(IResponseProvider<SpinResponse> responseProvider, IFooterWinAmountController totalWinController)
        {
            _responseProvider = responseProvider;
            _totalWinController = totalWinController;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // The value from the response is cast to long before it is sent.
            long winAmount = (long)_responseProvider.Current.FreeSpinsAmount;
            // This sets the footer amount through the total-win controller, while the frame
            // workers add to it through the calculator controller, so the amount shown is replaced
            // rather than added to.
            return _totalWinController.SetAmountAsync(winAmount, 1000, token);
        }
    }
}
