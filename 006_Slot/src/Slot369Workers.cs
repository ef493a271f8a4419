/*
 * Holds the string keys for the free-spin frame updates and for the free-spin triggers, one key
 * for each bonus type.
 */
namespace TelmeRia.Slot.Slot.Slot369.FreeSpins.Workers
{
    public class Slot369Workers
    {
        /// <summary>
        /// Each key's value is the same as its field name.
        /// </summary>
        public static string UPDATE_FRAMES_FS = "UPDATE_FRAMES_FS";

        public static string UPDATE_FRAMES_END_FS = "UPDATE_FRAMES_END_FS";

        public static string TRIGGER_DEFAULT_FREE_SPINS = "TRIGGER_DEFAULT_FREE_SPINS";

        public static string TRIGGER_BARN_BONUS_FREE_SPINS = "TRIGGER_BARN_BONUS_FREE_SPINS";

        public static string TRIGGER_WIND_MILL_BONUS_FREE_SPINS = "TRIGGER_WIND_MILL_BONUS_FREE_SPINS";

        public static string TRIGGER_HEFTY_HEN_BONUS_FREE_SPINS = "TRIGGER_HEFTY_HEN_BONUS_FREE_SPINS";
    }
}
