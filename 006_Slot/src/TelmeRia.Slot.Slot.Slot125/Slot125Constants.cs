/*
 * Fixed values for Slot125: the grid size for the regular game (5 reels by 3 lines) and for free
 * spins (5 by 5), the engine index for each mode, scatter and wild icon ids for each mode, a
 * default state name, and the progressive jackpot ids.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot125
{
    public static class Slot125Constants
    {
        public const int RegularLineCount = 3;
        public const int RegularReelCount = 5;

        public const int FreeSpinLineCount = 5;
        public const int FreeSpinReelCount = 5;

        public const int RegularEngineIndex = 0;
        public const int FreeSpinEngineIndex = 1;

        public const int ScatterIconId = 1;
        public const int FreeSpinsScatterIconId = 34;

        public const int WildIconId = 2;
        public const int FreeSpinsWildIconId = 18;

        public const string DefaultStateName = "default";

        public static readonly IList<int> JackpotProgressiveIds = new int[]
        {
            0,
            1,
            2,
            3,
            4,
        };
    }
}
