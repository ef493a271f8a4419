/*
 * Holds grid size parameters with defaults of three lines and five reels, plus a list of reel size
 * pairs for free spins.
 */
namespace TelmeRia.Slot.Slot.Slot384.Configs
{
    using System.Collections.Generic;

    public class Slot384ParamsConfig
    {
        public int RegularEngineIndex { get; set; }

        public int LineCount { get; set; } = 3;

        public int ReelCount { get; set; } = 5;

        /// <summary>
        /// Every pair starts with 5, and the second value runs from 3 to 6 across the four entries
        /// in order.
        /// </summary>
        public List<List<int>> FreeSpinReelSizes = new ()
        {
            new List<int>() { 5, 3 },
            new List<int>() { 5, 4 },
            new List<int>() { 5, 5 },
            new List<int>() { 5, 6 }
        };
    }
}
