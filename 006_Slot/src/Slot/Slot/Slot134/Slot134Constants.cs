/*
 * Shared ids and layout data for Slot134. It holds icon ids, wheel sector indexes grouped by prize
 * type, and server icon ids that the client replaces.
 */
using System.Collections.Generic;
using Monosyne;
using Monosyne.Utils;

namespace TelmeRia.Slot.Slot.Slot134
{
    public static class Slot134Constants
    {
        public const string TextHolder = "text";
        public const int JackpotsCount = 5;
        /// <summary>
        /// No sector position list contains -1, so Slot134Helper reports neither coins nor
        /// collectable for this id.
        /// </summary>
        public const int UndefinedFreeSpinsModeId = -1;

        //Icons
        public const int BonusIconId = 0;
        public const int ScatterIconId = 1;
        public const int WildIconId = 2;
        public const int StartLowIconId = 6;
        public const int LowIconsCount = 7;
        public const int JackpotIconId = 13;
        public const int WheelOfFortuneIconId = 18;
        public const int CollectableIconId = 20;
        public const int CollectablePayIconId = 21;

        public const int WildStuckIconId = 35;
        public const int CollectableStuckIconId = 36;

        public const int CheatX2IconId = 38;
        public const int CheatStickyWildIconId = 39;
        public const int CheatCollectableIconId = 40;

        /// <summary>
        /// The position lists below split sectors 0 to 15 with no overlap. The even ones are coins.
        /// The odd ones are shared among x2 (7, 15), x3 (3, 11), sticky wilds (5, 13) and
        /// collectables (1, 9).
        /// </summary>
        public const int SectorsCount = 16;
        public const int WildRegularSpinIconId = 15;
        public const int WildIconX2Id = 16;
        public const int WildIconX3Id = 17;
        public const int WildSubstituteIconX2Id = 23;
        public const int WildSubstituteIconX3Id = 24;

        public static readonly Vector2D IPadPositionCorrection = new Vector2D(52, 28);

        /// <summary>
        /// Slot134IconEnumerator turns each of these ids into a random low icon before display.
        /// </summary>
        public static readonly IList<int> ServerFakeIcons = new[] {14, 22, 41, 42, 43, 44, 45, 46, 47, 48};

        public static readonly IList<int> CoinsPositions = new[] {0, 2, 4, 6, 8, 10, 12, 14};
        public static readonly IList<int> FreeSpinsX2Positions = new[] {7, 15};
        public static readonly IList<int> FreeSpinsX3Positions = new[] {3, 11};
        public static readonly IList<int> FreeSpinsStikyWildsPositions = new[] {5, 13};
        public static readonly IList<int> FreeSpinsCollectablePositions = new[] {1, 9};

        /// <summary>
        /// Holds the wheel of fortune icon together with the three cheat icon ids.
        /// </summary>
        public static readonly List<int> Minigames = new List<int>{ WheelOfFortuneIconId, CheatX2IconId, CheatStickyWildIconId, CheatCollectableIconId };
    }
}
