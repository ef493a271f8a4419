/*
 * Keeps a settable stop-pressed flag and clears it whenever a SpinPressed message arrives.
 */
using TelmeRia.Slot.Events.FooterEvents;
using Slots.Common;

namespace TelmeRia.Shared.Slot.Footer.FastStop
{
    public class DefaultSlotStopPressedProvider : System.IDisposable, 
        IListener<SpinPressed>, ISlotStopPressedProvider
    {
        public bool HasStopPressed { get; set; }

        private readonly IEventAggregator _eventAggregator;

        public DefaultSlotStopPressedProvider(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
            // The provider registers with the aggregator as soon as it is built, and Dispose must
            // be called to stop it receiving messages.
            _eventAggregator.AddListener(this);
        }

        public void Handle(SpinPressed message)
        {
            HasStopPressed = false;
        }

        public void Dispose()
        {
            _eventAggregator.RemoveListener(this);
        }
    }
}
