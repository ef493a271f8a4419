/*
 * Adjusts the base free-spin popup for this slot. It counts only the spins newly added since the
 * previous response, and it opens the start popup only when free spins exist and a previous
 * response is available.
 */
using System;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotEventSenders;

namespace TelmeRia.Slot.Slot.Slot161
{
    internal class Slot161ProgressPopupEventSenderComponent : PopupEventSenderComponent
    {
        protected override int CalculateFreeSpinsQuantity(SpinResponse current, SpinResponse previous)
        {
            // With no previous response, every current free spin counts as new.
            int previousFreeSpins = previous != null ? previous.FreeSpins.Count : 0;
            int freeSpinsQuantity = current.FreeSpins.Count - previousFreeSpins;

            // For example, previous 2, current 5 and total 6 give 5 − 2 = 3, plus 1, which is 4.
            if (current.TotalFreeSpins > current.FreeSpins.Count)
            {
                return freeSpinsQuantity + 1;
            }

            return freeSpinsQuantity;
        }

        protected override void ScatterOnParamedEntered(SpinResponse current, SpinResponse previous)
        {
            if (current.FreeSpins.Count > 0 && previous != null)
            {
                OnStartFreeSpinPopup(current, previous);
            }
        }
    }
}
