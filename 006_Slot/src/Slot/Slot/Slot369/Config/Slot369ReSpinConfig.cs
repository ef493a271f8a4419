using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot369.Config
{
    public class Slot369ReSpinConfig
    {
        /// <summary>
        /// The reels shown when the barn bonus re-spins begin.
        /// </summary>
        public List<List<int>> InitialSet { get; set; } = new List<List<int>>();

        /// <summary>
        /// The reels of each combination that the fake reel data provider picks.
        /// </summary>
        public List<List<List<int>>> ReelSets { get; set; } = new List<List<List<int>>>();
    }
}
