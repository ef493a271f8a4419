/*
 * Switches the slot to regular, free-spins or re-spins play, each with an int mode.
 */
namespace TelmeRia.Shared.Slot.MultiEngine.SlotSwitch
{
    public interface ISlotSwitcherControllerWithModes
    {
        void SwitchToRegular(int mode);
        void SwitchToFreeSpins(int mode);
        void SwitchToReSpins(int mode);
    }
}
