/*
 * Fixed numbers and names for slot 248: the 5 by 3 grid, icon ids, jackpot and carriage counts,
 * and lists of jackpot name keys, sizes and jackpot event names.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot248
{
    public static class Slot248Constants
    {
        public const int RegularEngineIndex = 0;
        public const int ReelsCount = 5;
        public const int LinesCount = 3;
        public const int EmptyIconId = 0;
        public const int ScatterIconId = 1;
        public const int WildIconId = 2;
        /// <summary>
        /// The icon corrector looks for whole reels of this id and swaps in scatter, omela or sock
        /// static icons.
        /// </summary>
        public const int TallScatterIconId = 12;
        public const int OmelaIconId = 13;
        public const int SockStaticIconId = 14;
        public const int JackpotsCount = 5;
        public const int CarriagesCount = 11;
        
        /// <summary>
        /// Five entries to match JackpotsCount, ordered from jp_txt_4 down to jp_txt_0; the jackpot
        /// component passes this list to its base.
        /// </summary>
        public static List<string> JackpotNames = new List<string>
        {
            "jp_txt_4", "jp_txt_3", "jp_txt_2", "jp_txt_1", "jp_txt_0"
        };
        
        public static IReadOnlyList<string> AvailableSizes = new List<string> {"small", "medium", "large"};
        
        public static IReadOnlyList<string> JackpotEvents = new List<string> {"mini", "minor", "major", "grand", "mega"};
        
    }
}
