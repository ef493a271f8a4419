/*
 * Re-enables listening to the feature-bet indicator button when an auto-spin End event arrives,
 * unless the slot is in free spins. It receives End only while subscribed, registering after the
 * base subscription and unregistering before the base teardown. Because the idle-state listener
 * skips auto-spins, this handler is what resumes listening once auto-spins finish.
 */
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events.AutoSpinEvents;
using TelmeRia.Slot.Scene;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot290.FeatureBet.Component
{
    public class Slot290IndicatorAutoSpinEventsComponent : SlotComponent, IListener<End>
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly ISlot290FeatureBetIndicatorButtonListener _buttonListenerListener;
        private readonly ISlotStateProvider _slotStateProvider;

        public Slot290IndicatorAutoSpinEventsComponent(IEventAggregator eventAggregator, ISlot290FeatureBetIndicatorButtonListener buttonListenerListener, ISlotStateProvider slotStateProvider)
        {
            _eventAggregator = eventAggregator;
            _buttonListenerListener = buttonListenerListener;
            _slotStateProvider = slotStateProvider;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _eventAggregator.AddListener(this);
        }

        public override void Unsubscribe()
        {
            _eventAggregator.RemoveListener(this);
            base.Unsubscribe();
        }

        public void Handle(End message)
        {
            // During free spins the button is left unsubscribed.
            if (_slotStateProvider.IsFreespins == false)
            {
                _buttonListenerListener.ListenButton();
            }
        }
    }
}
