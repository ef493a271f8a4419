/*
 * Maps jackpot icon ids to jackpot ids, with a second map for double jackpot icons and the
 * multiplier that applies to them.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot320.Configs
{
    public class Slot320JackpotConfig
    {
        /// <summary>
        /// Each map sends two icon ids to jackpot 0, for example 52 and 101 here.
        /// </summary>
        public IDictionary<int, int> JackpotIconToJackpotIdMapping { get; set; } = new Dictionary<int, int>
        {
            { 52, 0 }, { 53, 1 }, { 54, 2 }, { 55, 3 }, { 56, 4 }, { 101, 0 },
        };

        public IDictionary<int, int> DoubleJackpotIconToJackpotIdMapping { get; set; } = new Dictionary<int, int>
        {
            { 62, 0 }, { 63, 1 }, { 64, 2 }, { 65, 3 }, { 66, 4 }, { 107, 0 },
        };

        public int DoubleMultiplier { get; set; } = 2;
    }
}
