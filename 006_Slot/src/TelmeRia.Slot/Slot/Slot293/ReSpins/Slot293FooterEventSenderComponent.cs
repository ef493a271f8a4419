/*
 * Sends the Win event with the current win and free-spins amounts after each spin, except when the
 * re-spin detector reports the last re-spin.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot293.ReSpins
{
    internal class Slot293FooterEventSenderComponent : FooterEventSenderComponent
    {
        private readonly IActivityReSpinDetector _activityFreeSpinsDetector;
        private readonly IEventAggregator _eventAggregator;

        public Slot293FooterEventSenderComponent(
            IActivityReSpinDetector activityFreeSpinsDetector,
            IEventAggregator eventAggregator)
        {
            _activityFreeSpinsDetector = activityFreeSpinsDetector;
            _eventAggregator = eventAggregator;
        }

        protected override void SendWinMessage(SpinResponse current, SpinResponse previous)
        {
            // With no previous response the detector is not called and the spin is never treated
            // as the last re-spin, so the Win message is sent.
            var isLastReSpin = previous != null
                && _activityFreeSpinsDetector.IsLastReSpin(current, previous);

            if (!isLastReSpin)
            {
                _eventAggregator.SendMessage(new SlotEvents.Win(current.WinAmount, current.FreeSpinsAmount));
            }
        }
    }
}
