/*
 * Format strings for the wheel's win and fold state names.
 */
namespace TelmeRia.Slot.Slot.Slot321.Wheel
{
    public class Slot321WheelStates
    {
        public static readonly string WheelWinFormat = "win_x{0}";
        public static readonly string WheelFoldFormat = "Folding_x{0}";
    }
}
