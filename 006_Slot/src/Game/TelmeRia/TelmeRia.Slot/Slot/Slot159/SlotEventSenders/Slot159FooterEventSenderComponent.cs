/*
 * Overrides SendWinMessage with an empty body, so for this slot this footer component sends no win
 * message.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotEventSenders;

namespace TelmeRia.Slot.Slot.Slot159
{
    internal class Slot159FooterEventSenderComponent : FooterEventSenderComponent
    {
        #region Overriden

        protected override void SendWinMessage(SpinResponse current, SpinResponse previous) { }

        #endregion Overriden
    }
}
