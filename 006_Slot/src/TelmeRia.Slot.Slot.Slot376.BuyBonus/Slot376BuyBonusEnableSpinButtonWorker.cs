/*
 * Worker that, when run, broadcasts the Slot376 buy-bonus Unlock event and returns an already
 * completed task. The availability component handles that event by re-enabling the button unless
 * autospins are active.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot376.BuyBonus
{
    public class Slot376BuyBonusEnableSpinButtonWorker : IWorker
    {
        private readonly IEventAggregator _eventAggregator;
        
        public Slot376BuyBonusEnableSpinButtonWorker(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            _eventAggregator.SendMessage<Events.Slot376BuyBonusButtonEvents.Unlock>();
            return Task.CompletedTask;
        }
    }
}
