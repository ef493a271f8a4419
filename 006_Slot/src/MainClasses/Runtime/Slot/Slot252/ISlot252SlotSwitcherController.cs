using TelmeRia.Slot.MultiEngine.SlotSwitch;

namespace TelmeRia.Slot.SlotCommon.Slot252
{
    /// <summary>
    /// Switches the slot modes of slot 252 and the slots built on it: besides the regular, free spins and respins
    /// slots, the respins slot with the giant reel.
    /// </summary>
    public interface ISlot252SlotSwitcherController : ISlotSwitcherController
    {
        void SwitchToGiantReSpins();
    }
}
