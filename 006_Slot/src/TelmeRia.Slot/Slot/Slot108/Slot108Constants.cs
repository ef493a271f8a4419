using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot108
{
    public static class Slot108Constants
    {
        public const int WildIconId = 2;
        public const int ScatterIconId = 11;

        /// <summary>The burning wilds (drawn above the others, as the builder module's draw order puts 12 and 13).</summary>
        public static readonly List<int> BurningWildIconIds = new List<int> { 12, 13 };

        /// <summary>A burning wild's icon once it has burnt (22 and 23 of the free spins draw order).</summary>
        public static readonly Dictionary<int, int> SubstituteIconIds = new Dictionary<int, int>
        {
            { 12, 22 },
            { 13, 23 }
        };
    }
}
