/*
 * Sends the footer win message for a spin, except on a response that awards free spins before any
 * have been played. In that case no Win event is sent.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.SlotEventSenders;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot308.Footer
{
    class Slot308FooterEventSenderComponent : FooterEventSenderComponent
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot308FooterEventSenderComponent(IEventAggregator eventAggregator, IResponseProvider<SpinResponse> responseProvider)
        {
            _eventAggregator = eventAggregator;
            _responseProvider = responseProvider;
        }

        protected override void SendWinMessage(SpinResponse current, SpinResponse previous)
        {
            // The check reads the provider's current response, not the current argument, although
            // the message uses the argument's amounts.
            if (_responseProvider.Current.TotalFreeSpins > 0 && _responseProvider.Current.FreeSpins.Count == 0)
            {
                return;
            }
            
            _eventAggregator.SendMessage(new SlotEvents.Win(current.WinAmount, current.FreeSpinsAmount));
        }
    }
}
