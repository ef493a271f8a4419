/*
 * Keeps the auto-spin button from being re-enabled while mini slots run. A MiniSlotsStarted event
 * clears a flag and MiniSlotsCompleted sets it again, and ToEnabledSpin passes through to the base
 * button only while the flag is set.
 */
using TelmeRia.Slot.Footer.SpinButtons.AutoSpin;
using TelmeRia.Slot.Slot.Slot118.Events;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot118.Footer
{
    internal class Slot118AutoSpinButtonView : AutoSpinButtonView, IListener<Slot118Events.MiniSlotsCompleted>, IListener<Slot118Events.MiniSlotsStarted>
    {
        private bool _spinCanBeEnabled = true;
        public Slot118AutoSpinButtonView(ButtonNode button, IEventAggregator eventAggregator) : base(button, eventAggregator)
        {
        }

        public override void ToEnabledSpin()
        {
            // A call made while the flag is false is dropped, not deferred. Completing the mini
            // slots only sets the flag and does not re-enable the button here.
            if (_spinCanBeEnabled)
            {
                base.ToEnabledSpin();
            }
        }

        public void Handle(Slot118Events.MiniSlotsCompleted message)
        {
            _spinCanBeEnabled = true;
        }

        public void Handle(Slot118Events.MiniSlotsStarted message)
        {
            _spinCanBeEnabled = false;
        }
    }
}
