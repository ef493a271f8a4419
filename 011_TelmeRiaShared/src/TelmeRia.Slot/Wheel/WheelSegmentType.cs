/*
 * Eight segment reference kinds, numbered 0 to 7 in declaration order.
 */
namespace TelmeRia.Slot.Wheel;

public enum WheelSegmentType
{
    StartAngle,
    EndAngle,
    MedianAngle,
    Cell,
    CellByCell,
    Left,
    InsideWheel,
    BounceIn
}
