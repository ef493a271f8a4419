/*
 * Holds the fixed ids, indexes and tables shared by the Slot190 code: engine and slot mode
 * numbers, special icon ids, shake settings, lookups from scatter count to free spins and to
 * respins, and from progressive id to level. The lists and dictionaries are static readonly
 * references, but any caller can still change their contents.
 */
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot190
{
    public class Slot190Constants
    {
        public const int MinigameScatterIcon = 17;
        public const int RegularEngineIndex = 0;
        public const int RegularSlotMode = 0;
        public const int RespinSlotMode = 1;

        public const int MaxBaseReSpinCount = 5;
        public const int RegularBonusIconId = 0;

        public const int FreeSpinsNudgingIconIndex = 14;
        public const int RegularWildIconIndex = 15;
        public const int RespinEmptyIconId = 16;

        public const int StickyDynamiteIconId = 18;

        public const int SlotShakeFrequency = 20;
        public const int SlotShakeTime = 750;
        public const int SlotShakeMaxOffset = 5;
        public const int RespinBonusId = 0;
        public const int RegularDynamiteIconId = 12;
        public const int ProgressiveDynamiteIconId = 13;

        public static readonly IList<int> ScatterIcons = new List<int> { 1, 17 };
        public static readonly IReadOnlyList<int> RespinEngineIndexes = new List<int> { 1, 2, 3 };
        /// <summary>
        /// Range(1, 11) yields the ids 1 through 11.
        /// </summary>
        public static readonly IList<int> RegularIconIds = Enumerable.Range(1, 11).ToList();

        /// <summary>
        /// Example: 4 scatters map to 15 free spins here and to 7 respins below. Only counts 3 to 5
        /// have entries.
        /// </summary>
        public static readonly IDictionary<int, int> ScatterCountToFreeSpins = new Dictionary<int, int>
        {
            {3, 10},
            {4, 15},
            {5, 25},
        };

        public static readonly IDictionary<int, int> ScatterCountToRespins = new Dictionary<int, int>
        {
            {3, 5},
            {4, 7},
            {5, 10},
        };

        public static readonly IDictionary<int, int> ProgressiveIdToLevel = new Dictionary<int, int>
        {
            {5, 1},
            {6, 2},
            {7, 3},
        };

        public static readonly IList<int> ProgressBonusIds = new List<int> { 18, 19, 20 };
        /// <summary>
        /// Built from the two dynamite constants, so the list follows any change to them.
        /// </summary>
        public static readonly IList<int> DynamiteIcons = new List<int> { RegularDynamiteIconId, ProgressiveDynamiteIconId };
    }
}
