using System.Collections.Generic;

namespace TelmeRia.Core.ReelNetAPI.Model
{
    /// <summary>One choice of a scatter game: what it gives (free spins, re-spins, a bonus, a multiplier).</summary>
    public class ScatterInfo
    {
        public int Id { get; set; }
        public int FreeSpinCount { get; set; }
        public int FreeSpinsMultiplier { get; set; }
        public int BetMultiplier { get; set; }
        public int ReSpinCount { get; set; }
        public int ProgressiveMultiplier { get; set; }
        public bool Bonus { get; set; }
        public List<int> ActiveGameZones { get; set; }
    }
}
