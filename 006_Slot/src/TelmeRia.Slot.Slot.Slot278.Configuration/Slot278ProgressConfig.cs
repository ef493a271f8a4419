using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot278.Configuration
{
    /// <summary>
    /// The progress of slot 278: the global progress id and the reels whose wilds carry a multiplier.
    /// </summary>
    public class Slot278ProgressConfig
    {
        public int GlobalProgressId { get; set; }

        public IList<int> WildReelIds { get; set; } = new List<int>();
    }
}
