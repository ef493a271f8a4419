/*
 * Holds shared string keys for Slot366 re-spin colour kinds (single colours, pairs and all three
 * together), plus two re-spin game mode names and the integer indexes that sit beside them, for
 * other code to compare against.
 */
namespace TelmeRia.Slot.Slot.Slot366
{
    public class Slot366Constants
    {
        public const string BlueReSpin = "BLUE";
        public const string GreenReSpin = "GREEN";
        public const string RedReSpin = "RED";

        public const string BlueGreenReSpin = "BLUE_GREEN";
        public const string BlueRedReSpin = "BLUE_RED";
        public const string GreenRedReSpin = "RED_GREEN";

        public const string BlueGreenRedReSpin = "BLUE_GREEN_RED";

        public const int ReSpinsSingleGameModeIndex = 2;
        public const int ReSpinsDoubleGameModeIndex = 3;
        
        
        public const string ReSpinsSingleGameMode = "ReSpinsSingleGameMode";
        public const string ReSpinsDoubleGameMode = "ReSpinsDoubleGameMode";
    }
}
