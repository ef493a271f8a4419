/*
 * Exposes the current int slot id and a bool saying whether in a slot.
 */
namespace TelmeRia.Shared.Slot
{
    public interface ICurrentSlotIdStorage
    {
        int CurrentSlotId { get; }

        bool IsInSlot { get; }
    }
}
