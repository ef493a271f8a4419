/*
 * Worker step that sends the free-spin counter values from the current spin response as an
 * UpdateCount message.
 */
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using Slots.Common;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot369.FreeSpins.Workers
{
    public class Slot369FreeSpinsCounterUpdateWorker : IWorker
    {
        private IResponseProvider<SpinResponse> _responseProvider;
        private IEventAggregator _eventAggregator;

        public Slot369FreeSpinsCounterUpdateWorker(IResponseProvider<SpinResponse> responseProvider, IEventAggregator eventAggregator)
        {
            _responseProvider = responseProvider;
            _eventAggregator = eventAggregator;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            var response = _responseProvider.Current;
            // Sends the number of entries in FreeSpins, the total, and the multiplier shifted up
            // by one, e.g. 0 becomes 1 and 2 becomes 3. No sender is passed, and the call finishes
            // synchronously.
            _eventAggregator.SendMessage(new UpdateCount(response.FreeSpins.Count, response.TotalFreeSpins, response.IncreasingFreeSpinMultiplier + 1), null);
            return Task.CompletedTask;
        }
    }
}
