/*
 * Pairs a scatter id with a free-spin amount; both remain settable after construction.
 */
using TelmeRia.Shared.Slot.SlotCommon.Slot268;

namespace TelmeRia.Shared.Slot.SlotCommon.Slot268;

public class Slot268ScatterItem
{
    public int Id { get; set; }
    public int FreeSpinsAmount { get; set; }

    public Slot268ScatterItem(int id, int freeSpinsAmount)
    {
        Id = id;
        FreeSpinsAmount = freeSpinsAmount;
    }
}
