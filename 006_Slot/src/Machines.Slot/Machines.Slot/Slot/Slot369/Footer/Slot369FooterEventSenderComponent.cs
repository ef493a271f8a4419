/*
 * Keeps all base footer subscriptions except SendUpdateFreeSpinsCount on the free spin's
 * ParamedExited event.
 */
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotEventSenders;

namespace TelmeRia.Slot.Slot.Slot369.Footer
{
    public class Slot369FooterEventSenderComponent : FooterEventSenderComponent
    {
        public override void Subscribe()
        {
            base.Subscribe();
            // This must come after base.Subscribe. Removing the handler first would do nothing,
            // and base would then attach it.
            GameStateMachine.FreeSpin.ParamedExited -= SendUpdateFreeSpinsCount;
        }
    }
}
