/*
 * Forward and Reversed alias Right and Left, so each pair compares equal.
 */
namespace TelmeRia.Slot.Wheel;

public enum WheelDirection
{
    Left = -1,
    Right = 1,
    Forward = Right,
    Reversed = Left
}
