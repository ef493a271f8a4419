/*
 * Compile-time indices, counts, icon ids and scene node names for Slot219, plus read-only
 * references to lists of icon ids and game stage numbers.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot219
{
    public static class Slot219Constants
    {
        public const int RegularEngineIndex = 0;

        public const int BonusReelEngineIndex = 5;

        public const int ReelCount = 5;
        
        public const int WinLinesCount = 50;

        public const int DuplicateIconIndexInterval = 37;

        public const int BonusReelScatterIconId = 46;

        public const int FakePotIconId = 29;
        
        public const string TxtName = "txt";
        
        public const string MultiplierXName = "x";
        
        /// <summary>
        /// Format template whose {0} takes the multiplier, so string.Format with 5 gives "x5 Total
        /// Bet".
        /// </summary>
        public const string JackpotMultiplierTemplate = "x{0} Total Bet";

        public static readonly IList<int> MultiplierIconsIds =new List<int>{47, 48, 49};

        public static readonly IList<int> SelectScatterMiniGameIds = new List<int>
        {
            1,46,51,52
        };

        public static readonly IList<int> LandingIds = new List<int>
        {
            46, 1, 33, 32
        };

        public static readonly IList<int> GameStagesToActivateBonusReel = new List<int>
        {
            3,
            4
        };
    }
}
