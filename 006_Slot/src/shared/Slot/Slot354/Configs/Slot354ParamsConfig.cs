/*
 * Sets settable defaults for this slot: LineCount, ReelCount and LinesCount, high and low icon
 * ids, the empty id, and wild, priority, cash and jackpot id groups.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot354.Configs
{
    public class Slot354ParamsConfig
    {
        /// <summary>
        /// Differs by one letter from LinesCount, which holds 50.
        /// </summary>
        public int LineCount { get; set; } = 4;

        public int ReelCount { get; set; } = 5;

        public int LinesCount { get; set; } = 50;

        /// <summary>
        /// Together with LowIconIds (8 to 11), this covers the regular ids 3 to 11 listed in
        /// Slot354IconsConfig.
        /// </summary>
        public List<int> HighIconIds { get; set; } = new List<int>
        {
            3,
            4,
            5,
            6,
            7
        };
        
        public List<int> LowIconIds { get; set; } = new List<int>
        {
            8,
            9,
            10,
            11
        };

        public int EmptyIconId { get; set; } = 34;

        public IList<int> WildIcons { get; set; } = new List<int>
        {
            2
        };

        public List<int> PriorityIconIds { get; set; } = new List<int>
        {
            2
        };
        
        /// <summary>
        /// Runs from 12 to 33 without gaps, so every JackpotIconIds entry is also a cash id.
        /// </summary>
        public IList<int> CashIconIds { get; set; } = new List<int>
        {
            12, 13, 14,
            15, 16, 17, 18,
            19, 20, 21, 22,
            23, 24, 25, 26,
            27, 28, 29, 30,
            31, 32, 33
        };

        public IList<int> JackpotIconIds { get; set; } = new List<int>
        {
            30,
            31,
            32,
            33
        };
    }
}
