/*
 * Mini-game names compared with MiniGameInfo.Name to choose the jackpot wheel.
 */
namespace TelmeRia.Slot.Slot.Slot370.Wheel
{
    public class Slot370MiniGameType
    {
        public static string JackpotWheel = "JackpotWheel";
        public static string RegularWheel = "RegularWheel";
    }
}
