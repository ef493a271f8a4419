/*
 * Holds Slot124's icon indices and timing constant. It also defines two derived lists and a lookup
 * that maps a free-spins nudging icon to its substitute. GetSubstituteId falls back to the
 * ordinary nudging icon for any id without a mapping.
 */
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot124
{
    public class Slot124Constants
    {
        public const float AccelerationTime = 30f;
        public const int BonusIconIndex = 0;
        public const int ScatterIconIndex = 1;
        public const int OrdinaryNudgingIconIndex = 2;
        public const int FreeSpinsNudgingIconX2Index = 14;
        public const int FreeSpinsNudgingIconX3Index = 15;
        public const int FreeSpinsNudgingIconX4Index = 16;
        public const int FreeSpinsSubstituteNudgingIconX2Index = 17;
        public const int FreeSpinsSubstituteNudgingIconX3Index = 18;
        public const int FreeSpinsSubstituteNudgingIconX4Index = 19;

        /// <summary>
        /// Groups the bonus and scatter indices, so the list is {0, 1}.
        /// </summary>
        public static readonly IList<int> ScatterIconList = new List<int> {BonusIconIndex,
                                                                           ScatterIconIndex};
        
        /// <summary>
        /// The count is 19 - 14 + 1 = 6, giving {14, 15, 16, 17, 18, 19}. This covers the three
        /// nudging icons and their three substitutes, so the indices must stay contiguous.
        /// </summary>
        public static readonly IList<int> FreeSpinsNudgingList  = Enumerable.Range(FreeSpinsNudgingIconX2Index,
                                                                                  FreeSpinsSubstituteNudgingIconX4Index -
                                                                                  FreeSpinsNudgingIconX2Index +
                                                                                  1).ToList();
        
        /// <summary>
        /// Maps each multiplier nudging icon to its substitute at the same multiplier: 14 to 17, 15
        /// to 18 and 16 to 19.
        /// </summary>
        private static readonly Dictionary<int, int> SubstituteWildIcons = new Dictionary<int, int>
        {
            {FreeSpinsNudgingIconX2Index, FreeSpinsSubstituteNudgingIconX2Index},
            {FreeSpinsNudgingIconX3Index, FreeSpinsSubstituteNudgingIconX3Index},
            {FreeSpinsNudgingIconX4Index, FreeSpinsSubstituteNudgingIconX4Index},
        };
        
        /// <summary>
        /// For example, GetSubstituteId(15) returns 18. GetSubstituteId(17) and GetSubstituteId(5)
        /// both return 2, because only 14, 15 and 16 are keys.
        /// </summary>
        public static int GetSubstituteId(int drawId)
        {
            return !SubstituteWildIcons.TryGetValue(drawId, out var substituteId) ? OrdinaryNudgingIconIndex : substituteId;
        }
    }
}
