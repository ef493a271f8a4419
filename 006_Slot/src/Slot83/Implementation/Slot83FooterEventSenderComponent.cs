/*
 * Withholds the footer win message for any spin response that Slot83Utils.IsNeedRunCloning flags,
 * and passes all other responses to the base sender.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotEventSenders;

namespace TelmeRia.Slot.Slot.Slot83
{
    internal class Slot83FooterEventSenderComponent : FooterEventSenderComponent
    {
        protected override void SendWinMessage(SpinResponse current, SpinResponse previous)
        {
            if (!Slot83Utils.IsNeedRunCloning(current))
            {
                base.SendWinMessage(current, previous);
            }
        }
    }
}
