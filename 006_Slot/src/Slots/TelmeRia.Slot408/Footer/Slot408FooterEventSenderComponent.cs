/*
 * Footer event sender for Slot408 with an empty SendWinMessage, so this component posts no win
 * message.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotEventSenders;

namespace TelmeRia.Slot.Slot.Slot408.Footer
{
    public class Slot408FooterEventSenderComponent : FooterEventSenderComponent
    {
        protected override void SendWinMessage(SpinResponse current, SpinResponse previous) { }
    }
}
