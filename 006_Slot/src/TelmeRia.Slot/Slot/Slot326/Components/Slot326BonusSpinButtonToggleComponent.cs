/*
 * Switches the spin footer to its busy state when a bonus pick is won from the wheel and back to
 * idle when the bonus pick ends. It reacts to the same two events that set and clear IsBonus.
 */
namespace TelmeRia.Slot.Slot.Slot326.Components
{
    using TelmeRia.Slot.Footer;
    using Events;
    using Footer;
    using TelmeRia.Slot.Components;
    using Slots.Common;
    public class Slot326BonusSpinButtonToggleComponent : ListenerSlotComponent, 
        IListener<Slot326BonusEvents.BonusPickWonFromWheel>,
        IListener<Slot326BonusEvents.BonusPickEnded>
    {
        private readonly ISpinStopFooter _footer;
        
        public Slot326BonusSpinButtonToggleComponent(ISpinStopFooter footer)
        {
            _footer = footer;
        }
        
        public void Handle(Slot326BonusEvents.BonusPickWonFromWheel message)
        {
            _footer.ToBusySpin();
        }

        public void Handle(Slot326BonusEvents.BonusPickEnded message)
        {
            _footer.ToIdleSpin();
        }
    }
}
