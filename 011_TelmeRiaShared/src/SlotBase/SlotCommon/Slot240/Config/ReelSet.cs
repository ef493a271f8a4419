using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Shared.Slot.SlotCommon.Slot240
{
    /// <summary>One set of spinning reels of the config: its id and its icons, line by line.</summary>
    public class ReelSet
    {
        public int SetId { get; set; }

        public List<List<int>> Lines { get; set; } = new List<List<int>>();

        /// <summary>The icons reel by reel (the lines turned into columns), as the icon enumerator spins them.</summary>
        public List<List<int>> GetTransposedReels()
        {
            var reelCount = Lines.Count == 0 ? 0 : Lines.Max(line => line.Count);
            return Enumerable.Range(0, reelCount)
                .Select(reel => Lines.Where(line => reel < line.Count).Select(line => line[reel]).ToList())
                .ToList();
        }
    }
}
