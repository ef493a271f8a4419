/*
 * Free-spin counter for Slot363. UpdateCurrentFreeSpins takes the current count from the latest
 * spin response. AddCurrentFreeSpinsAsync raises the count and broadcasts an UpdateCount message
 * through the event aggregator.
 */
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot286.FreeSpins;
using Slots.Common;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot363.FreeSpins
{
    public class Slot363FreeSpinsCounterController : Slot286FreeSpinsCounterController
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IEventAggregator _eventAggregator;

        public Slot363FreeSpinsCounterController(IFreeSpinsCounterObjectProvider objectProvider, IResponseProvider<SpinResponse> responseProvider, IEventAggregator eventAggregator)
            : base(objectProvider, responseProvider)
        {
            _responseProvider = responseProvider;
            _eventAggregator = eventAggregator;
        }

        public override void UpdateCurrentFreeSpins()
        {
            // Falls back to 0 when there is no current response.
            CurrentCount = _responseProvider.Current?.CurrentFreeSpins ?? 0;
        }

        public override Task AddCurrentFreeSpinsAsync(int count, CancellationToken token)
        {
            CurrentCount += count;

            // The message carries the new count, the response's total, and its increasing
            // multiplier plus one, so a multiplier of 2 is sent as 3. This path requires a current
            // response.
            _eventAggregator.SendMessage(
                new UpdateCount(CurrentCount, _responseProvider.Current.TotalFreeSpins,
                    _responseProvider.Current.IncreasingFreeSpinMultiplier + 1));

            return Task.CompletedTask;
        }
    }
}
