/*
 * Slot361 coin toss outcomes: single sides and ordered two-side combinations.
 */
namespace TelmeRia.Slot.Slot.Slot361
{
    public enum Slot361CoinTossEnum
    {
        Left,
        Right,

        LeftRight,
        RightLeft
    }
}
