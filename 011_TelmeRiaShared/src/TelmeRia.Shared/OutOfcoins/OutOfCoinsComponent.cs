/*
 * Routes out-of-coins slot events to the out-of-coins controller while the component is
 * subscribed. Listening starts in Subscribe and stops in Unsubscribe. The popup event carries an
 * awaiter that the handler releases once the popup call finishes.
 */
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.Components;
using Slots.Common;

namespace TelmeRia.Shared.OutOfcoins
{
    public class OutOfCoinsComponent : SlotComponent, IListener<SlotEvents.OutOfCoins>, IListener<SlotEvents.OutOfCoinsPopup>
    {
        private readonly IOutOfCoinsController _outOfCoinsController;
        private readonly IEventAggregator _eventAggregator;
        public OutOfCoinsComponent(IOutOfCoinsController outOfCoinsController, IEventAggregator eventAggregator)
        {
            _outOfCoinsController = outOfCoinsController;
            _eventAggregator = eventAggregator;
        }
        
        public override void Subscribe()
        {
            base.Subscribe();
            // The listener is added after the base subscribe and removed before the base
            // unsubscribe, so listening stays inside the base's subscribed period.
            _eventAggregator.AddListener(this);
        }

        public async void Handle(SlotEvents.OutOfCoins message)
        {
            await _outOfCoinsController.OutOfCoinsAsync();
        }

        public async void Handle(SlotEvents.OutOfCoinsPopup message)
        {
            await _outOfCoinsController.ShowOutOfCoinsPopupAsync(message.OpenStoreAfterPopup);
            // The release comes after the popup task completes, so whoever waits on this awaiter
            // resumes only after the popup call has finished.
            message.Awaiter.Release();
        }
        
        public override void Unsubscribe()
        {
            _eventAggregator.RemoveListener(this);
            base.Unsubscribe();
        }

    }
}
