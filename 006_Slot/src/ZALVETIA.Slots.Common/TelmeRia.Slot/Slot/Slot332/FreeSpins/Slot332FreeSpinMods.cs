/*
 * Free-spin mod codes 0 to 6, plus Default at -1. Combined mods are separate codes, not bit flags:
 * RedPurple is 3, and so is Purple|Gold.
 */
namespace TelmeRia.Slot.Slot.Slot332.FreeSpins
{
    public static class Slot332FreeSpinMods
    {
        public const int Red = 0;
        public const int Purple = 1;
        public const int Gold = 2;

        public const int RedPurple = 3;
        public const int RedGold = 4;
        public const int PurpleGold = 5;
        public const int RedPurpleGold = 6;

        public const int Default = -1;
    }
}
