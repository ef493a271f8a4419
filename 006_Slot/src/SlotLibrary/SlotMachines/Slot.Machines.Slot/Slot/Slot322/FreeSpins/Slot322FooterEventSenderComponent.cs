/*
 * Sends the footer win message for every spin except the last free spin, as judged by the
 * free-spins activity detector comparing the current response with the previous one.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.FreeSpins;

namespace TelmeRia.Slot.Slot.Slot322.FreeSpins
{
    public class Slot322FooterEventSenderComponent : FooterEventSenderComponent
    {
        private readonly IActivityFreeSpinsDetector _detector = new FreeSpinsActivityEngineDetector();

        protected override void SendWinMessage(SpinResponse current, SpinResponse previous)
        {
            if (!_detector.IsLastFreeSpin(current, previous))
            {
                base.SendWinMessage(current, previous);
            }
        }
    }
}
