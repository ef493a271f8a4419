/*
 * Counts a response as starting free spins unless its scatter type is MINI_GAME or PAYING; any
 * other value, null included, counts.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotEventSenders;

namespace TelmeRia.Slot.Slot.Slot249.Bonus
{
    internal class Slot249PopupEventSenderComponent : PopupEventSenderComponent
    {
        protected override bool IsStartFreeSpins(SpinResponse current, SpinResponse previous)
        {
            return current.ScatterType != "MINI_GAME" && current.ScatterType != "PAYING";
        }
    }
}
