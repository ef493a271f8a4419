/*
 * Replaces the base win message so that a win event, carrying the win amount and the free-spins
 * amount, goes to the event aggregator on every spin except the one the free-spins detector
 * reports as the last.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.FreeSpins;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot205.Footer {

    internal class Slot205FooterEventSenderComponent : FooterEventSenderComponent {

        private readonly IActivityFreeSpinsDetector _activityFreeSpinsDetector;
        private readonly IEventAggregator _eventAggregator;

        public Slot205FooterEventSenderComponent(IActivityFreeSpinsDetector activityFreeSpinsDetector, IEventAggregator eventAggregator) {
            _activityFreeSpinsDetector = activityFreeSpinsDetector;
            _eventAggregator = eventAggregator;
        }

        protected override void SendWinMessage(SpinResponse current, SpinResponse previous) {
            // On the last free spin nothing is sent from here.
            if (!_activityFreeSpinsDetector.IsLastFreeSpin(current, previous)) {
                _eventAggregator.SendMessage(new SlotEvents.Win(current.WinAmount, current.FreeSpinsAmount));
            }
        }

    }

}
