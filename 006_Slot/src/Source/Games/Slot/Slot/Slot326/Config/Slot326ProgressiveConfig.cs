/*
 * Settings for the chest feature behind the shared Slot237 chest interface: progressive ids, wild
 * icon ids and their substitutes, fly and substitute timings, wild scale and sound holder, plus a
 * map from wild icon to coins id.
 */
using System.Collections.Generic;
using TelmeRia.Slot.SlotCommon.Slot237;

namespace TelmeRia.Slot.Slot.Slot326.Config
{
    public class Slot326ProgressiveConfig : ISlot237ChestConfig
    {
        public IList<int> ChestProgressiveIds { get; set; } = new List<int> { 0, 1, 2, 3, 4 };
        public IList<int> ChestWildIds { get; set; } = new List<int> { 14, 15, 16, 19, 20 };
        public IList<int> ChestWildSubstituteIds { get; set; } = new List<int> { 14, 15, 16, 19, 20 };
        public int DelayBeforeFly { get; set; } = 205;
        public int DelayBeforeSubstitute { get; set; } = 200;
        public int FlyDuration { get; set; } = 400;
        public string IconAnimationName { get; set; } = string.Empty;
        public float ScaleWild { get; set; } = 0.6f;
        public string SoundHolderName { get; set; } = "wild_sound";
        /// <summary>
        /// Covers the same five ids as ChestWildIds and maps them in order to 1 to 5; for example,
        /// icon 19 gives 4.
        /// </summary>
        public IDictionary<int, int> IconToCoinsIdMapping { get; set; } = new Dictionary<int, int>
        {
            {14, 1},
            {15, 2},
            {16, 3},
            {19, 4},
            {20, 5},
        };

        public int UpdateCoinsAnimationTimer = 1900;
    }
}
