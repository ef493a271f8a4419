/*
 * Adjusts the free-spins start popup data before handing it to the base popup sender. When more
 * spins are awarded than the current count and that count is exactly 1, the current count is sent
 * as 0.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.EventArgs;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotEventSenders;

namespace TelmeRia.Slot.Slot.Slot223
{
    internal class Slot223PopupEventSenderComponent : PopupEventSenderComponent
    {
        protected override void SendFreeSpinsStartEvent(Awaiter awaiter, int currentFreeSpins, int totalFreeSpins, int freeSpinsAmount, int freeSpinModeId)
        {
            // Example: freeSpinsAmount 10 with currentFreeSpins 1 is sent as 0 current spins. A
            // current count of 2, or an amount of 1, passes through unchanged.
            if (freeSpinsAmount > currentFreeSpins && currentFreeSpins == 1)
            {
                currentFreeSpins = 0;
            }
            base.SendFreeSpinsStartEvent(awaiter, currentFreeSpins, totalFreeSpins, freeSpinsAmount, freeSpinModeId);
        }
    }
}
