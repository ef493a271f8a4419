namespace TelmeRia.Slot.Wheel;

public enum WheelDirection
{
    Left = -1,
    Right = 1
}
