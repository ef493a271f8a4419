/*
 * State names that the fast spin button component looks up in the game state machine.
 */
namespace TelmeRia.Slot.Slot.Slot384.Constants
{
    public class Slot384Constants
    {
        public static string SelectFreeSpinMode = "SelectFreeSpinMode";
        public static string PlayBonusGame = "PlayBonusGame";
        public static string RestoreBonusGame = "RestoreBonusGame";
    }
}
