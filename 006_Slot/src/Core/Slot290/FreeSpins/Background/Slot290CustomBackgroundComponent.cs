/*
 * Swaps the background between its free-spin and respin looks when two Slot290 events arrive,
 * adding event handling on top of the base background component.
 */
using TelmeRia.Core;
using TelmeRia.Slot.Components;
using Monosyne.Scene.V3;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot290.Slot
{
    public class Slot290CustomBackgroundComponent : CustomBackgroundComponent, IListener<Slot290Events.ChangeBackgroundFreeSpins>, IListener<Slot290Events.ChangeBackgroundReSpins>
    {
        private readonly IEventAggregator _eventAggregator;

        /// <summary>
        /// Passes fixed names to the base class. The two handlers below only call the base's show
        /// methods.
        /// </summary>
        public Slot290CustomBackgroundComponent(IEventAggregator eventAggregator) : base("background", "default", "fs", "respin")
        {
            _eventAggregator = eventAggregator;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            // Registers for the two events after the base subscribes. Unsubscribe removes it
            // before the base tears down, so the two methods keep mirrored order.
            _eventAggregator.AddListener(this);
        }

        public override void Unsubscribe()
        {
            _eventAggregator.RemoveListener(this);
            base.Unsubscribe();
        }

        public void Handle(Slot290Events.ChangeBackgroundFreeSpins message)
        {
            ShowFreeSpinBackground();
        }

        public void Handle(Slot290Events.ChangeBackgroundReSpins message)
        {
            ShowRespinBackground();
        }
    }
}
