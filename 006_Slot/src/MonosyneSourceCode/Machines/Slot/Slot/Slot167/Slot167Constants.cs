/*
 * Fixed numbers for Slot167: engine and reel layout, timings in the units the animation code uses,
 * and icon ids. The scatter id tables are derived from ScatterIconIds. Each scatter maps to a
 * featured substitute from 30 upward, and each featured id maps to a landing id from 40 upward, so
 * all three tables stay the same length.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne.Ext.Utils;

namespace TelmeRia.Slot.Slot.Slot167
{
    public static class Slot167Constants
    {
        public const int JackpotCount = 3;
        public const int JackpotWinAnimationTime = 1500;
        
        public const int JackpotWinAdditionalWaitTime = 500;
        public const int GrandJackpotIconId = 3;
        public const int ReelCount = 5;
        
        public const int LineCount = 4;
        public const int SingleEngineReelCount = 1;
        public const int SingleEngineLineCount = 1;
        
        public const int EngineCount = 21;
        
        public const int RegularEngineIndex = 0;
        public const int ScatterEngineStartIndex = 1;
        public const int WildIconId = 2;
        
        public const int FeatureSpinBaseWaitTime = 500;
        
        /// <summary>
        /// Icon 1 followed by 14 through 22, ten ids in all.
        /// </summary>
        public static readonly int[] ScatterIconIds = 
            new[] { 1 }.Concat(Enumerable.Range(14, 9)).ToArray();

        public const int ScatterIconSubstitutionStartIndex = 30;
        public static readonly int[] JackpotIconIds = { 3, 4, 5 };
        
        /// <summary>
        /// One featured id per scatter, by position: 30 through 39 for the ten scatters.
        /// </summary>
        public static readonly List<int> FeaturedScatterIconIds =
            Enumerable.Range(0, ScatterIconIds.Length).Select(index => ScatterIconSubstitutionStartIndex + index)
                .ToList();
        
        /// <summary>
        /// Pairs scatters with featured ids by position, e.g. 1→30, 14→31, 22→39.
        /// </summary>
        public static readonly Dictionary<int, int> ScatterSubstitutionIcons =
            Enumerable.Range(0, ScatterIconIds.Length).ToDictionary(index => ScatterIconIds[index],
                index => FeaturedScatterIconIds[index]);

        public const int LandingIconsStartIndex = 40;
        
        /// <summary>
        /// Pairs featured ids with landing ids by position, e.g. 30→40, 39→49.
        /// </summary>
        public static readonly Dictionary<int, int> LandingSubstitutionIcons =
            Enumerable.Range(0, ScatterIconIds.Length).ToDictionary(
                index => FeaturedScatterIconIds[index],
                index => LandingIconsStartIndex + index);

        public const int FeaturedSpinStartAnimationDelay = 600;
        public const int FreeSpinCountShowDuration = 1300;
        
        public const int FreeSpinsCountingStartDelay = 1000;
        
        public const int SlotWinLinesCount = 50;

        public const int RegularSlotMode = 0;
        public const int ScatterSlotMode = 1;

        public const string SlotObjectNamePattern = "slot_{0}";
    }
}
