/*
 * Drives the fast-spin button's highlight and idle animation from event-aggregator messages. A
 * spin click shows the highlight, while a stop click resets the highlight and plays the idle
 * spin-button animation. The component registers itself as a listener when constructed and must be
 * disposed to unregister.
 */
using TelmeRia.Shared.Slot.FastSpin.Controllers;
using TelmeRia.Shared.Slot.FastSpin.Events;
using TelmeRia.Slot.Components;
using Slots.Common;

namespace TelmeRia.Shared.Slot.FastSpin.Components
{
    public class DefaultFastSpinButtonAnimationComponent : SlotComponent,
        IListener<FastSpinEvents.SpinButtonClicked>,
        IListener<FastSpinEvents.StopButtonClicked>
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly FastSpinHighlightController _highlightController;
        private readonly FastSpinButtonController _fastSpinButtonController;

        public DefaultFastSpinButtonAnimationComponent(
            IEventAggregator eventAggregator,
            FastSpinHighlightController highlightController,
            FastSpinButtonController fastSpinButtonController
        )
        {
            _eventAggregator = eventAggregator;
            _highlightController = highlightController;
            _fastSpinButtonController = fastSpinButtonController;
            // Because registration happens in the constructor, messages can arrive as soon as the
            // object exists; Dispose removes the listener before base disposal.
            _eventAggregator.AddListener(this);
        }

        public void Handle(FastSpinEvents.SpinButtonClicked message)
        {
            _highlightController.Show();
        }

        public void Handle(FastSpinEvents.StopButtonClicked message)
        {
            _highlightController.Default();
            _fastSpinButtonController.IdleSpinButton();
        }

        public override void Dispose()
        {
            _eventAggregator.RemoveListener(this);
            base.Dispose();
        }
    }
}
