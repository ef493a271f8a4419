using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot231
{
    public static class Slot231Constants
    {
        #region Landing

        public static readonly IList<int> LandingIcons = new List<int> { 1, 20 };

        #endregion

        #region FreeSpins

        /// <summary>
        /// The free spins modes (see Slot231RandomFeatureFactory) and the event that switches the power meter to each one.
        /// </summary>
        public static readonly IReadOnlyDictionary<int, string> FreeSpinModeToId = new Dictionary<int, string>
        {
            { 1, "multiplier" },
            { 2, "wild_reels" },
            { 3, "random_wilds" },
            { 4, "wild_reels_multiplier" },
            { 5, "random_wilds_multiplier" },
            { 6, "wild_reels_random_wilds" },
            { 7, "wild_reels_random_wilds_multiplier" }
        };

        /// <summary>
        /// The free spins modes with wild reels: their reels of random wilds are tall wilds.
        /// </summary>
        public static readonly IReadOnlyList<int> TallWildsFreeSpinIds = new List<int> { 2, 4, 6, 7 };

        #endregion
    }
}
