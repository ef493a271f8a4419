/*
 * Chooses a result from read-only wheel sectors for a prize id; TResult is covariant.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Wheel;

namespace TelmeRia.Shared.Slot.Wheel
{
    public interface IWheelSectorSelector<out TResult>
    {
        TResult Select(IReadOnlyList<IWheelSector> sectorList, int prizeId);
    }
}
