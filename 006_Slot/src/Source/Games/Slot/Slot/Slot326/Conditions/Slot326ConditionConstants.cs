/*
 * Holds the string keys for looking up Slot326 conditions from the condition provider. The footer
 * components pass IsOnReSpins, IsReSpinsStart, IsFreeSpinsStart and IsFreeSpinsWithWin to
 * GetCondition.
 */
namespace TelmeRia.Slot.Slot.Slot326.Conditions
{
    public class Slot326ConditionConstants
    {
        public static string IsReSpinFullBoard = "IsReSpinFullBoard";
        public static string IsReSpinWithDoubledPrizes = "IsReSpinWithDoubledPrizes";
        public static string IsOnReSpins = "IsOnReSpins";
        public static string IsFreeSpinsWithWin = "IsFreeSpinsWithWin";
        public static string IsReSpinsStart = "IsReSpinsStart";
        public static string IsFreeSpinsAndReSpinsEnd = "IsFreeSpinsAndReSpinsEnd";
        public static string IsFreeSpinsStart = "IsFreeSpinsStart";
    }
}
