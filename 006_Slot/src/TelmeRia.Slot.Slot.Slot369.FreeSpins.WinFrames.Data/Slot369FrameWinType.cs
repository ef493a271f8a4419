/*
 * String constants naming frame reward types; rewards are compared against them by string value,
 * and the handlers treat COINS, MINI_X2 and MEGA specially.
 */
namespace TelmeRia.Slot.Slot.Slot369.FreeSpins.WinFrames.Data
{
    public class Slot369FrameWinType
    {
        public static string COINS = "coin";
        public static string MINI = "mini";
        public static string MINI_X2 = "minix2";
        public static string MINOR = "minor";
        public static string MAJOR = "major";
        public static string MEGA = "mega";
    }
}
