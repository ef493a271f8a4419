/*
 * Fixed layout and ids for this slot: a 5-reel by 3-row grid with 50 win lines, the engine and
 * game stage indices, the regular free spins mode ids and the scatter icon id.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot223
{
    public static class Slot223Constants
    {
        #region BasicGame

        public const int ReelCount = 5;
        public const int LineCount = 3; 
        public const int WinLinesCount = 50;

        public const int RegularEngineIndex = 0;

        public const int RegularFreeSpinsGameStage = 0;
        public const int Tier0GameStage = 1;

        public static readonly IReadOnlyList<int> RegularFreeSpinsModeId = new List<int> { 0, 1 };

        public const int ScatterIconId = 1;

        #endregion
    }
}
