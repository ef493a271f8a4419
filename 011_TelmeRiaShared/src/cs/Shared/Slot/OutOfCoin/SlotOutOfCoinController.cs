/*
 * Shows the out-of-coins popup and waits for it. PopupIsOpened is sent, then an OutOfCoinsPopup
 * message carrying an Awaiter, and PopupIsClosed goes out only after the awaiter's Task completes.
 */
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Shared.Slot.Events;
using Slots.Common;

namespace TelmeRia.Shared.Slot.OutOfCoin
{
    public class SlotOutOfCoinController : ISlotOutOfCoinController
    {
        private readonly IEventAggregator _eventAggregator;

        public SlotOutOfCoinController(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }

        public async Task RaiseOutOfCoinsAsync()
        {
            var awaiter = new Awaiter();
            awaiter.AddRef();
                
            _eventAggregator.SendMessage<SlotEvents.PopupIsOpened>();
            _eventAggregator.SendMessage(new SlotEvents.OutOfCoinsPopup(awaiter, true));
            
            await awaiter.Task;
            _eventAggregator.SendMessage<SlotEvents.PopupIsClosed>();
        }
    }
}
