/*
 * A single operation that clears the respins icon table.
 */
namespace TelmeRia.Slot.Slot.Slot326.SlotSwitcher
{
    public interface ISlot326ClearRespinsIconsController
    {
        void ClearTable();
    }
}
