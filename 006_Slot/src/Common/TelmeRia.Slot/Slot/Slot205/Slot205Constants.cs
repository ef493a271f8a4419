/*
 * Fixed layout and ID tables for the game: a 5-reel by 4-row grid, icon ids grouped into scatter
 * and wild families, bug values with colour names, vertical icon packs, progressive ids and
 * thresholds, jackpot indices and free-spin state names. The slot params build their icon lists
 * from these groups, and the scatter selector and progressive component compare server progress
 * values against the thresholds.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot205.Bugs;

namespace TelmeRia.Slot.Slot.Slot205
{
    internal static class Slot205Constants
    {
        public const int ReelCount = 5;
        public const int LineCount = 4;

        public const int ScatterIconId = 1;
        public const int WildIconId = 2;
        public const int BigFrogIconId = 3;
        public const int SuperScatterId = 16;
        public const int UltraScatterId = 17;
        public const int FinalScatterId = 18;
        public const int Scatter4IconId = 22;
        public const int SingleWildIconId = 23;
        public const int SpinTurnoverCount = 0;
        public const int MaxFeatureTriggerCount = 5;

        public const int LuckyReelId = 3;
        public const int FullStackLineId = 3;

        public const int BigWinMultiplier = 2;

        /// <summary>
        /// The slot params turn each id here into a scatter descriptor with count 1, so adding an
        /// id makes it count as a scatter.
        /// </summary>
        public static readonly List<int> ScatterIconIds = new List<int>
        {
            ScatterIconId,
            SuperScatterId,
            UltraScatterId,
            FinalScatterId,
            19, 20, 21,
            Scatter4IconId
        };

        /// <summary>
        /// The slot params make every id here except SingleWildIconId (23) a super symbol, so 2 and
        /// 12 to 15 get one and 23 does not.
        /// </summary>
        public static readonly List<int> WildIconIds = new List<int>
        {
            WildIconId,
            12, 13, 14, 15,
            SingleWildIconId
        };

        //0 bronze -> 2
        //1 silver -> 3
        //2 gold -> 5
        //3 blue -> 7
        //4 green -> 12
        //5 purple -> 25
        //6 red -> 100
        //7 red -> 200
        public static readonly IDictionary<int, string> BugColors = new Dictionary<int, string>
        {
            {2, "bronze"},
            {3, "silver"},
            {5, "gold"},
            {7, "blue"},
            {12, "green"},
            {25, "purple"},
            {100, "red"},
            {200, "red"}
        };

        /// <summary>
        /// Each pack covers positions Start to Start+Count-1 and always ends within the 4 rows.
        /// Packs 0 to 3 grow downward from the top, and packs 4 to 6 shrink toward the bottom row.
        /// For example, Index 5 covers positions 2 and 3.
        /// </summary>
        public static readonly IList<IconPack> IconsPack = new List<IconPack>
        {
            new IconPack {Index = 0, Start = 0, Count = 1},
            new IconPack {Index = 1, Start = 0, Count = 2},
            new IconPack {Index = 2, Start = 0, Count = 3},
            new IconPack {Index = 3, Start = 0, Count = 4},
            new IconPack {Index = 4, Start = 1, Count = 3},
            new IconPack {Index = 5, Start = 2, Count = 2},
            new IconPack {Index = 6, Start = 3, Count = 1}
        };

        public const int MinorProgressiveId = 4;
        public const int MainProgressiveId = 5;
        /// <summary>
        /// The scatter selector announces "final" when main progress equals 9, selects Final mode
        /// at 10, and uses minor progress 5 and 10 for Super and Ultra.
        /// </summary>
        public const int LastProgressiveRange = 9;
        public const int SuperProgressiveValue = 5;
        public const int UltraProgressiveValue = 10;
        public const int MaximumMultiplierValue = 10;
        public const int JackpotsCount = 4;

        /// <summary>
        /// Maps bug values to jackpot slots 0 to 3. Both red values (100 and 200) share slot 3, and
        /// the values 2, 3 and 5 have no jackpot.
        /// </summary>
        public static readonly IDictionary<int, int> JackpotIds = new Dictionary<int, int>
        {
            {7, 0},
            {12, 1},
            {25, 2},
            {100, 3}, {200, 3}
        };

        public const string SuperStateId = "super";
        public const string UltraStateId = "ultra";
        public const string FinalStateId = "final";
    }
}
