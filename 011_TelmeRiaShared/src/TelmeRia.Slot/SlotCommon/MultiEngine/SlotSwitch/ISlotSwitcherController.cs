/*
 * Switches the slot to regular, free-spin or respin mode.
 */
namespace TelmeRia.Slot.MultiEngine.SlotSwitch;

public interface ISlotSwitcherController
{
    void SwitchToRegular();

    void SwitchToFreeSpins();

    void SwitchToReSpins();
}
