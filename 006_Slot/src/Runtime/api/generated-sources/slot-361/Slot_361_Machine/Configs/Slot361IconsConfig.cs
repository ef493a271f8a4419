/*
 * Groups this slot's icon IDs by role. It also holds the mystery icon and the mystery value that
 * makes the fake-reels controller swap in a preset reel.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot361.Configs
{
    public class Slot361IconsConfig
    {
        public List<int> ScatterIcons { get; set; } = new List<int>
        {
            14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25
        };

        public List<int> UnlockedScatterIcons { get; set; } = new List<int>
        {
            34, 35, 36, 37, 38, 39, 40, 41, 42, 43, 44, 45, 46, 47, 48, 49
        };

        public List<int> RegularIcons { get; set; } = new List<int>
        {
            2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12
        };

        /// <summary>
        /// Every ID here is also in RegularIcons.
        /// </summary>
        public List<int> HighIcons { get; set; } = new List<int>
        {
            5, 6, 7, 8, 9
        };

        public List<int> WildIcons { get; set; } = new List<int>
        {
            1
        };

        public List<int> PriorityIconIds { get; set; } = new List<int>
        {
            1, 2
        };

        public int MysteryIcon { get; set; } = 13;
        /// <summary>
        /// When the spin response's mystery value equals this, the mystery fake-reels controller
        /// skips the per-icon replacement and swaps in a preset reel.
        /// </summary>
        public int MysteryToReplace { get; set; } = 12;
        
        public List<int> JackpotIcons { get; set; } = new List<int>
        {
            26, 27, 28, 29
        };
        
        /// <summary>
        /// Keys match JackpotIcons, and the values are plain labels.
        /// </summary>
        public Dictionary<int, string> JackpotScattersType = new Dictionary<int, string>
        {
            { 26, "mini" },
            { 27, "minor" },
            { 28, "major" },
            { 29, "mega" },
        };
    }
}
