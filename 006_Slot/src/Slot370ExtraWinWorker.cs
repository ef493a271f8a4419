/*
 * Hands the extra-win popup step to IExtraWinPopupProcessor and returns that task unchanged. The
 * worker therefore completes when the processor does, and cancellation is passed straight through.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.ExtraWin;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot370.Workers
{
    public class Slot370ExtraWinWorker: IWorker
    {
        private readonly IExtraWinPopupProcessor _extraWinPopupProcessor;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot370ExtraWinWorker(IExtraWinPopupProcessor extraWinPopupProcessor, IResponseProvider<SpinResponse> responseProvider)
        {
            _extraWinPopupProcessor = extraWinPopupProcessor;
            _responseProvider = responseProvider;
        }
        
        public Task DoWorkAsync(CancellationToken token)
        {
            return _extraWinPopupProcessor.ProcessExtraWinAsync(token);
        }
    }
}
