/*
 * A sector's index, its content and its angular segment.
 */
namespace TelmeRia.Slot.Wheel;

using TelmeRia.Slot.Wheel.SectorContent;

public interface IWheelSector
{
    int Index { get; }
    IWheelSectorContent Content { get; }
    IWheelSegment Segment { get; }
}
