/*
 * Settings for the free spins workers. These include the engine and icon used to blank the reels,
 * the footer counter node ids, and the start delay.
 */
namespace TelmeRia.Slot.Slot.Slot340.Configs
{
    public class Slot340FreeSpinsConfig
    {
        public int FreeSpinsEngineIndex { get; set; }

        public string FreeSpinsCounterContainerId { get; set; } = "fs_counter";

        public string FreeSpinsCounterTxtId { get; set; } = "txt_freeSpins";

        public int FreeSpinsStartDelay { get; set; } = 2000;

        /// <summary>
        /// The start worker places this icon id on every position of the FreeSpinsEngineIndex reels
        /// when the first free spins begin.
        /// </summary>
        public int FreeSpinsEmptyIconId { get; set; } = 37;
    }
}
