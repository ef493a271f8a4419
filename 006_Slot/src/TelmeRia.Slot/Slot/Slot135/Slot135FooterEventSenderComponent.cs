/*
 * Sends the footer win event for game 135, picking which win amount to report from the previous
 * spin response.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.SlotEventSenders;

namespace TelmeRia.Slot.Slot.Slot135
{
    internal class Slot135FooterEventSenderComponent : FooterEventSenderComponent
    {
        protected override void SendWinMessage(SpinResponse current, SpinResponse previous)
        {
            // With no previous response, or when the previous one still had respins, the
            // collapsing win is reported; otherwise the full win amount.
            var winAmount = previous == null || previous.ReSpinCount != 0
                ? current.CollapsingWinAmount
                : current.WinAmount;

            MachineEnvironment.EventAggregator.SendMessage(new SlotEvents.Win(winAmount, current.FreeSpinsAmount));
        }
    }
}
