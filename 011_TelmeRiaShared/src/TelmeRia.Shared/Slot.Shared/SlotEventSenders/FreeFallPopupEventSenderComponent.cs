/*
 * Counts newly awarded spins as the growth of the free-spin list only, floored at zero and without
 * the base class's extra spin; for example, 3 growing to 8 gives 5.
 */
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Shared.Slot.SlotEventSenders
{
    internal class FreeFallPopupEventSenderComponent : PopupEventSenderComponent
    {
        protected override int CalculateFreeSpinsQuantity(SpinResponse current, SpinResponse previous)
        {
            int prevFreeSpinsCount = previous?.FreeSpins.Count ?? 0;
            int fsCount = current.FreeSpins.Count - prevFreeSpinsCount;
            fsCount = fsCount > 0 ? fsCount : 0;
            return fsCount;
        }
    }
}
