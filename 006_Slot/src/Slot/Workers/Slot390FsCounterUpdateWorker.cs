/*
 * Updates the free-spins counter in the footer for the current spin. It shows the response's
 * current and total counts, waits, then shows the current count minus one.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot390.Model;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using Monosyne;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot390.Workers
{
    public class Slot390FsCounterUpdateWorker : IWorker
    {
        private const int IndicatorUpdateDelay = 1000;
        private readonly IFramePulse _framePulse;
        private readonly IResponseProvider<Slot390MaasSpinModel> _responseProvider;
        private readonly ISpinStopFooter _footer;
        
        public Slot390FsCounterUpdateWorker(IResponseProvider<Slot390MaasSpinModel> responseProvider, IFramePulse framePulse, ISpinStopFooter footer)
        {
            _responseProvider = responseProvider;
            _framePulse = framePulse;
            _footer = footer;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            // Does nothing when there is no current spin response.
            if (_responseProvider.Current == null)
            {
                return;
            }
            
            // Mode index 1 is the free-spins engine.
            _footer.SetFreeSpinsCounter(_responseProvider.Current.CurrentFreeSpinCount, _responseProvider.Current.TotalFreeSpinCount, 1);
            
            // Cancelling during the wait throws, and the second update is skipped.
            await TaskHelpers.WithCancellation(GameTimer.Wait(IndicatorUpdateDelay, _framePulse, token), token);

            // Reads the response again after the wait, so it shows whatever response is current
            // then. For example, 5 of 8 becomes 4 of 8.
            _footer.SetFreeSpinsCounter(_responseProvider.Current.CurrentFreeSpinCount - 1, _responseProvider.Current.TotalFreeSpinCount, 1);
        }
    }
}
