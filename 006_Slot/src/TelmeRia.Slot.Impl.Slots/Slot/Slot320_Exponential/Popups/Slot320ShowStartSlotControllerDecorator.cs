/*
 * Wraps another start-slot popup controller. While the wrapped popup is showing, it holds a
 * reference on an Awaiter. The awaiter is sent out in a StartSlotPopup event with "anim" and true,
 * so listeners can tie their work to how long the popup lasts.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Slot.Events;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot320.Popups
{
    public class Slot320ShowStartSlotControllerDecorator : IStartSlotPopupController
    {
        private readonly IEventAggregator _eventAggregator;

        private readonly IStartSlotPopupController _startSlotControllerDecoree;

        public Slot320ShowStartSlotControllerDecorator(IEventAggregator eventAggregator, IStartSlotPopupController startSlotControllerDecoree)
        {
            _eventAggregator = eventAggregator;
            _startSlotControllerDecoree = startSlotControllerDecoree;
        }

        public async Task ShowPopupAsync(CancellationToken token)
        {
            var awaiter = new Awaiter();

            // The reference is added before the event is sent, so handlers get an awaiter that is
            // already held.
            awaiter.AddRef();

            _eventAggregator.SendMessage(new SlotEvents.StartSlotPopup(awaiter, "anim", true));

            try
            {
                await _startSlotControllerDecoree.ShowPopupAsync(token);
            }
            finally
            {
                // Releasing in finally means the hold is dropped on every exit: normal completion,
                // an exception, or cancellation through the token.
                awaiter.Release();
            }
        }
    }
}
