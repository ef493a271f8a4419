/*
 * Sets the total-win display when the reels stop. If free spins are present and the previous
 * response still had free spins, it shows the previous response's accumulated free-spin amount. If
 * the spin is a scatter and the previous response had no free spins, it resets the display to 0.
 * Any other spin leaves the display unchanged.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.Slot.Slot308.Footer;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot308.Workers
{
    internal class Slot308StopWorker : IWorker
    {
        private readonly IResponseProvider<SpinResponse> _response;
        private readonly Slot308TotalWinUpdater _totalWin;

        public Slot308StopWorker(IResponseProvider<SpinResponse> response, Slot308TotalWinUpdater totalWin)
        {
            _response = response;
            _totalWin = totalWin;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            if (_response.Current.TotalFreeSpins > 0 && _response.Previous.FreeSpins.Count > 0)
            {
                _totalWin.Set(_response.Previous.FreeSpinsAmount);
            }
            else if (_response.Current.IsScatter && _response.Previous.FreeSpins.Count == 0)
            {
                _totalWin.Set(0);
            }

            return Task.CompletedTask;
        }
    }
}
