namespace TelmeRia.Slot.Wheel;

public enum WheelSegmentType
{
    StartAngle,
    EndAngle,
    MedianAngle,
    InsideWheel,
    CellByCell
}
