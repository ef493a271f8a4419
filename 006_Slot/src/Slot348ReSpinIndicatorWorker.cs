/*
 * Refreshes the re-spin counter from the current response after each re-spin, plays an extra
 * indicator animation when the count is exactly 3, and then waits 1000 on the frame pulse before
 * completing.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot348.Progress.Panel;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using Monosyne;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot348.ReSpins.Workers
{
    internal class Slot348ReSpinIndicatorWorker : IWorker
    {
        private readonly ISlot348IndicatorController        _indicatorController;
        private readonly IResponseProvider<SpinResponse>    _responseProvider;
        private readonly IFramePulse                        _framePulse;

        public Slot348ReSpinIndicatorWorker(ISlot348IndicatorController     indicatorController,
                                            IResponseProvider<SpinResponse> responseProvider,
                                            IFramePulse framePulse)
        {
            _indicatorController = indicatorController;
            _responseProvider = responseProvider;
            _framePulse = framePulse;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // Only a ReSpinCount of exactly 3 triggers the animation; 2 or 4 only update the
            // number.
            if (_responseProvider.Current.ReSpinCount == 3)
            {
                _indicatorController.ShowReSpinAnimation();
            }

            // The counter is updated whether or not the animation was shown.
            _indicatorController.UpdateReSpinsCounter(_responseProvider.Current.ReSpinCount);
            // Returns the wait task itself, so the worker completes when that wait does, with the
            // token passed through.
            return GameTimer.Wait(1000,_framePulse, token);
        }
    }
}
