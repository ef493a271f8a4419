/*
 * Plays the extra-spins-won animation on the custom free-spins indicator, then holds the worker
 * for DelayShow on the frame-pulse timer. The next worker therefore starts only after that pause.
 * The returned task covers only the wait, and only the wait observes the token.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Components.CustomFreeSpinsIndicator;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using Monosyne;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot370.Workers
{
    public class Slot370ExtraFsCounterWorker: IWorker
    {
        /// <summary>
        /// Pause length passed to GameTimer.Wait after the indicator animation starts.
        /// </summary>
        private const int DelayShow = 1000;
        private readonly ICustomFreeSpinsIndicatorController _customFreeSpinsIndicatorController;
        private readonly IFramePulse _framePulse;

        public Slot370ExtraFsCounterWorker(ICustomFreeSpinsIndicatorController customFreeSpinsIndicatorController, IFramePulse framePulse)
        {
            _customFreeSpinsIndicatorController = customFreeSpinsIndicatorController;
            _framePulse = framePulse;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            _customFreeSpinsIndicatorController.PlayExtraSpinsWon();
            return GameTimer.Wait(DelayShow, _framePulse, token).WithCancellation(token);
        }
    }
}
