/*
 * Starts the extra-win popup flow when free spins end, using the win type of the current spin
 * response; for NoWin and Normal it returns at once and shows nothing.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.ExtraWin.Controllers;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.Workers
{
    public class Slot376EndFreeSpinsExtraWinWorker : IWorker
    {
        private readonly IExtraWinController _extraWinController;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot376EndFreeSpinsExtraWinWorker(
                IExtraWinController extraWinController,
                IResponseProvider<SpinResponse> responseProvider)
        {
            _extraWinController = extraWinController;
            _responseProvider = responseProvider;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // Only win types other than NoWin and Normal reach the controller. Both skipped types
            // return an already completed task, so the caller continues without waiting.
            if (_responseProvider.Current.WinType == ExtraWinType.NoWin || _responseProvider.Current.WinType == ExtraWinType.Normal)
            {
                return Task.CompletedTask;
            }

            // The same win type that passed the check is handed to the controller, together with
            // the caller's token so the popup flow can be cancelled.
            return _extraWinController.ProcessExtraWinAsync(_responseProvider.Current.WinType, token);
        }
    }
}
