/*
 * Enables or disables the free spins panel with a single flag.
 */
namespace TelmeRia.Slot.Slot.Slot275.FreeSpins
{
    public interface ISlot275FreeSpinsPanelController
    {
        void SetEnabled(bool value);
    }
}
