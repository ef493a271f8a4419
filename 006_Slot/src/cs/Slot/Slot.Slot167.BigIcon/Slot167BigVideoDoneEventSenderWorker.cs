/*
 * A worker that, when run, sends BigVideoDone through the event aggregator and finishes at once.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot167.BigIcon
{
    public class Slot167BigVideoDoneEventSenderWorker : IWorker
    {
        private readonly IEventAggregator _eventAggregator;

        public Slot167BigVideoDoneEventSenderWorker(
            IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            _eventAggregator
                .SendMessage<Slot167Events.BigVideoDone>();
            // The message is sent synchronously before the method returns, so the returned task is
            // already complete.
            return Task.CompletedTask;
        }
    }
}
