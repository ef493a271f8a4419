using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot143
{
    /// <summary>
    /// The icons and reels of slot 143: its scatters and wilds, the reels the wilds expand on, and the heights of the
    /// columns of its regular and free spins reels.
    /// </summary>
    public static class Slot143Constants
    {
        public static readonly List<int> ScatterIds = new List<int> { 1 };
        public static readonly List<int> WildIds = new List<int> { 2, 13, 14, 17, 18 };

        /// <summary>The reels the wilds expand on (the wild activator's icons 16..19).</summary>
        public static readonly List<int> WildReels = new List<int> { 1, 2, 3, 4 };

        public static readonly int[] ReelsColumnsHeight = { 3, 3, 3, 3, 3, 3 };
        public static readonly int[] FsReelsColumnsHeight = { 3, 3, 3, 3, 3, 3 };
    }
}
