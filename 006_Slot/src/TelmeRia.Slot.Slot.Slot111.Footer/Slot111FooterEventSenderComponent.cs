/*
 * Adjusts the win message sent to the footer. For surpriseType 6 with a positive
 * randomEventMultiplier, the reported win is the current win divided by that multiplier, e.g. 500
 * with multiplier 5 reports 100. When the previous response had free spins, nothing is sent;
 * otherwise the base behaviour runs.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.SlotEventSenders;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot111.Footer
{
    public class Slot111FooterEventSenderComponent : FooterEventSenderComponent
    {
        private readonly IEventAggregator _eventAggregator;

        public Slot111FooterEventSenderComponent(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }
        
        protected override void SendWinMessage(SpinResponse current, SpinResponse previous)
        {
            if (SpinResult.surpriseType == 6
                && SpinResult.randomEventMultiplier > 0)
            {
                _eventAggregator.SendMessage(
                    new SlotEvents.Win(current.WinAmount / SpinResult.randomEventMultiplier, current.FreeSpinsAmount));
            }
            else if (previous != null && previous.FreeSpins.Count > 0)
            {
                return;
            }
            else
            {
                base.SendWinMessage(current, previous);
            }
        }
    }
}
