/*
 * A worker step that broadcasts an Accelerate message through the event aggregator and completes
 * at once. It does not wait for listeners to react, and it never reads the cancellation token.
 */
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Events.ReelsEvents;
using Slots.Common;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot277.FreeSpins.Workers
{
    public class Slot277AccelerateEventWorker : IWorker
    {
        private readonly IEventAggregator _eventAggregator;

        public Slot277AccelerateEventWorker(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            _eventAggregator.SendMessage<Accelerate>();
            return Task.CompletedTask;
        }
    }
}
