/*
 * Route strings for bonus and free-spin calls; the wheel, multiplier and super bonus routes end in
 * /play, while the free-spin routes are single segments.
 */
namespace TelmeRia.Slot.Slot.VellaTix
{
    public static class VellaTixRoutes
    {
        public const string JackpotWheel = "jackpotWheel/play";
        public const string FreeSpinWheel = "freeSpinWheel/play";
        public const string FreeSpins = "freeSpinSpins";
        public const string FreeSpinWins = "freeSpinWins";
        public const string FreeSpinPrize = "freeSpinPrize";
        public const string FreeSpinWild = "freeSpinWilds";
        public const string MultiplierBonus = "multiplierBonus/play";
        public const string SuperBonus = "superFreeSpinCountBonus/play";
    }
}
