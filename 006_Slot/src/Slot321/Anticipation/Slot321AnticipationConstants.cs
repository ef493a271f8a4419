/*
 * String names that pair each of the two anticipation kinds, free spins and cash falls, with its
 * controller key.
 */
namespace TelmeRia.Slot.Slot.Slot321.Anticipation
{
    public class Slot321AnticipationConstants
    {
        public const string FreeSpinsAnticipationController = "FreeSpinsAnticipationController";
        public const string FreeSpinsAnticipation = "FreeSpinsAnticipation";
        public const string CashFallsAnticipationController = "CashFallsAnticipationController";
        public const string CashFallsAnticipation = "CashFallsAnticipation";
    }
}
