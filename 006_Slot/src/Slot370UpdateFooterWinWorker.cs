/*
 * Shows the current spin's win amount in the footer by calling SetWin with the response's
 * WinAmount and 0 as the second argument. The update runs synchronously, so the footer holds the
 * new value by the time the completed task is returned.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;

namespace TelmeRia.Slot.Slot.Slot370.Workers
{
    public class Slot370UpdateFooterWinWorker: IWorker
    {
        private readonly ISpinStopFooter _footer;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        
        public Slot370UpdateFooterWinWorker(ISpinStopFooter footer, IResponseProvider<SpinResponse> responseProvider)
        {
            _footer = footer;
            _responseProvider = responseProvider;
        }
        
        public Task DoWorkAsync(CancellationToken token)
        {
            _footer.SetWin(_responseProvider.Current.WinAmount, 0);
            
            return Task.CompletedTask;
        }
    }
}
