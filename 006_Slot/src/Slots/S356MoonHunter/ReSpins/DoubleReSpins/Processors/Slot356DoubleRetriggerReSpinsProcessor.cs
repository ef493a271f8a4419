/*
 * Handles a retrigger during double respins. It shows the response's full respin count on the
 * counter, unlike the pre-processor's count minus one, then waits a fixed delay before returning.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.RespinsSlot.ReSpinsWithModes;
using TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.Counter;
using Monosyne;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.Processors
{
    public class Slot356DoubleRetriggerReSpinsProcessor : IRetriggerReSpinsProcessor
    {
        private readonly Slot356DoubleCounterUiController _counterUiController;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        /// <summary>
        /// Passed to GameTimer.Wait after the counter update, so the next step waits while the new
        /// count is shown.
        /// </summary>
        private const int CounterDelay = 1000;

        public string ReSpinsType { get; }


        public Slot356DoubleRetriggerReSpinsProcessor(string reSpinsType,
            Slot356DoubleCounterUiController counterUiController,
            IResponseProvider<SpinResponse> responseProvider)
        {
            _counterUiController = counterUiController;
            _responseProvider = responseProvider;
            ReSpinsType = reSpinsType;
        }

        public Task ProcessAsync(CancellationToken token)
        {
            // Shows ReSpinCount as it is; a retrigger to 5 shows "5".
            _counterUiController.Update(_responseProvider.Current.ReSpinCount.ToString());
            return GameTimer.Wait(CounterDelay, token: token).WithCancellation(token);
        }
    }
}
