/*
 * Worker step that publishes a message of type T through the event aggregator and completes at
 * once; the token is ignored and T must have a parameterless constructor.
 */
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot408.Workers
{
    public class SendEventWorker<T> : IWorker where T : new() 
    {
        private readonly IEventAggregator _eventAggregator;
        
        public SendEventWorker(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }

        public Task DoWorkAsync(System.Threading.CancellationToken token)
        {
            _eventAggregator.SendMessage<T>();
            return Task.CompletedTask;
        }
    }
}
