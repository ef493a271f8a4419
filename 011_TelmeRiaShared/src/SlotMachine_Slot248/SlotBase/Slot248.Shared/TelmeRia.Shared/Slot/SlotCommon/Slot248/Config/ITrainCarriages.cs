/*
 * Gives two read-only int lists, one for free spins and one for re-spins.
 */
using System.Collections.Generic;

namespace TelmeRia.Shared.Slot.SlotCommon.Slot248
{
    public interface ITrainCarriages
    {
        IReadOnlyList<int> FreeSpins { get; }
        IReadOnlyList<int> ReSpins { get; }
    }
}
