using System.Collections.Generic;

namespace TelmeRia.Core.ReelNetAPI.Model
{
    /// <summary>A super stack of a spin: the icon that won, the cells (ordinal numbers on the reels) it covers, and its multiplier.</summary>
    public class SuperStack
    {
        public int WinIcon { get; set; }
        public List<int> IconPositions { get; set; } = new List<int>();
        public int Multiplier { get; set; }
    }
}
