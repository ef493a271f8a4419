/*
 * Builds the wheel's sectors as a read-only list.
 */
using System.Collections.Generic;

using TelmeRia.Slot.Wheel.SectorContent;

namespace TelmeRia.Slot.Wheel;

public interface IWheelSectorBuilder
{
    IReadOnlyList<IWheelSector> Build();
}
