/*
 * Default icon settings for the machine: scatter and mystery ids, two draw orders, engine indexes
 * and per-reel icon limits.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot333.Configs {
    public class Slot333IconsConfig {
        public int ScatterIconId { get; set; } = 1;
        public IList<int> IconDrawOrder { get; set; } = new List<int> { 21, 22, 23, 24, 25, 26, 27, 28, 29, 30, 31, 32, 33, 34, 35, 36, 37, 38 };
        /// <summary>
        /// Six ids, all taken from the full draw order above.
        /// </summary>
        public IList<int> BaseGameAndFreeSpinsIconDrawOrder { get; set; } = new List<int> { 21, 24, 27, 30, 35, 36 };
        public int MysteryIconId { get; set; } = 17;
        /// <summary>
        /// Holds a single engine index, which defaults to 0.
        /// </summary>
        public int[] EnginesIndexes { get; set; } = new int[1];
        public int MaxIconsToWin { get; set; } = 3;
        /// <summary>
        /// Has five entries, each set to 1.
        /// </summary>
        public int[] MaxIconOnReel { get; set; } = new[] { 1, 1, 1, 1, 1 };  
    }
}
