/*
 * Worker that reads the win type of the current spin response and, unless it is NoWin or Normal,
 * passes it with the cancellation token to the extra win controller, returning that controller's
 * task for the caller to await.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.ExtraWin.Controllers;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Shared.Popups.ExtraWin.Worker
{
    /// <summary>
    /// Shows the extra win (big, mega, super win...) of the current spin response, if it has one.
    /// </summary>
    public class ExtraWinWorker : IWorker
    {
        private readonly IExtraWinController _extraWinController;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public ExtraWinWorker(IExtraWinController extraWinController, IResponseProvider<SpinResponse> responseProvider)
        {
            _extraWinController = extraWinController;
            _responseProvider = responseProvider;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            var winType = _responseProvider.Current.WinType;
            if (winType == ExtraWinType.NoWin || winType == ExtraWinType.Normal)
            {
                // A completed task rather than null, so callers await a skipped popup the same way
                // as a shown one.
                return Task.CompletedTask;
            }

            return _extraWinController.ProcessExtraWinAsync(winType, token);
        }
    }
}
