/*
 * On a scatter, shows the free-spin start popup only when the current spin has free spins and a
 * previous response exists; otherwise it does nothing.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotEventSenders;

namespace TelmeRia.Slot.Slot.Slot152
{
    internal class Slot152ProgressPopupEventSenderComponent : PopupEventSenderComponent
    {
        protected override void ScatterOnParamedEntered(SpinResponse current, SpinResponse previous)
        {
            if (current.FreeSpins.Count > 0 && previous != null)
                OnStartFreeSpinPopup(current, previous);
        }
    }
}
