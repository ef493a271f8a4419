/*
 * Plays the extra-spins-won effect on the free spins indicator when the current response awards
 * new free spins while the previous one already had free spins running. It then waits DelayShow
 * (400) on the frame-pulse game timer before finishing.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.CustomFreeSpinsIndicator;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot377.Model;
using Monosyne;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot377.Workers
{
    public class Slot377ExtraFreeSpinCounterWorker : IWorker
    {
        private const int DelayShow = 400;
        private readonly IResponseProvider<Slot377MaasSpinModel> _responseProvider;
        private readonly ICustomFreeSpinsIndicatorController _customFreeSpinsIndicatorController;
        private readonly IFramePulse _framePulse;

        public Slot377ExtraFreeSpinCounterWorker(
            IResponseProvider<Slot377MaasSpinModel> responseProvider,
            ICustomFreeSpinsIndicatorController customFreeSpinsIndicatorController,
            IFramePulse framePulse)
        {
            _responseProvider = responseProvider;
            _customFreeSpinsIndicatorController = customFreeSpinsIndicatorController;
            _framePulse = framePulse;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            // Null-conditional comparisons give false for a missing response, so with no current
            // or previous response nothing plays. For example, NewFreeSpinCount 3 with a previous
            // CurrentFreeSpinCount of 5 plays the effect, while a previous count of 0 skips it.
            if (_responseProvider.Current?.NewFreeSpinCount > 0)
            {
                if (_responseProvider.Previous?.CurrentFreeSpinCount > 0)
                {
                    _customFreeSpinsIndicatorController.PlayExtraSpinsWon();
                    // The token is passed both to the timer and to WithCancellation, so
                    // cancellation ends the wait.
                    await GameTimer.Wait(DelayShow, _framePulse, token).WithCancellation(token);
                }
            }
        }
    }
}
