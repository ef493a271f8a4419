/*
 * Overrides SendWinMessage with an empty body, so the base class's win-message step does nothing
 * for this slot.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotEventSenders;

namespace TelmeRia.Slot.Slot.Slot361.Footer
{
    public class Slot361FooterEventSenderComponent : FooterEventSenderComponent
    {
        protected override void SendWinMessage(SpinResponse current, SpinResponse previous)
        {
        }
    }
}
