/*
 * Fixed tables that map jackpot types, jackpot icon IDs and integration indexes to each other.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.Components.Jackpot;

namespace TelmeRia.Slot.Slot.Slot361.Configs
{
    public class Slot361JackpotConfig
    {
        /// <summary>
        /// Only Mini, Minor and Major have entries, so indexing with any other NamedJackpot throws
        /// KeyNotFoundException.
        /// </summary>
        public Dictionary<NamedJackpot, int> TypeToIdMapping = new Dictionary<NamedJackpot, int>
        {
            { NamedJackpot.Mini, 26 },
            { NamedJackpot.Minor, 27 },
            { NamedJackpot.Major, 28 }
        };

        /// <summary>
        /// Integration indexes follow icon order: icon 28 maps to 2.
        /// </summary>
        public Dictionary<int, int> IconToIntegrationMapping = new Dictionary<int, int>
        {
            {26, 0},
            {27, 1},
            {28, 2},
            {29, 3}
        };

        public readonly List<int> JackpotIcons = new List<int> { 26, 27, 28, 29 };
        public Dictionary<int, int> JackpotIdToIconId = new Dictionary<int, int>
        {
            {26, 26},
            {27, 27},
            {28, 28},
        };
    }
}
