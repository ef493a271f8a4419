using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Events.ReelsEvents;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot277
{
    /// <summary>
    /// Tells the slot its reels stopped (ReelsEvents.Stop, as the footer's event sender does on entering the regular
    /// spin), on the way from a jackpot's extra win straight to idle, which passes no regular spin state.
    /// </summary>
    public class Slot277SlotStopEventSenderWorker : IWorker
    {
        private readonly IEventAggregator _eventAggregator;

        public Slot277SlotStopEventSenderWorker(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            _eventAggregator.SendMessage<Stop>();
            return Task.CompletedTask;
        }
    }
}
