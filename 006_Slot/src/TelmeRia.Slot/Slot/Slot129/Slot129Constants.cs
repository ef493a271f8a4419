using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot129
{
    /// <summary>
    /// Constants of slot 129's family (140): its two scatter icons and the heights of its rhombus reels (Slot140BuilderModule,
    /// Slot140Params). The values are guesses: scatters 1 and 10; reels of four, three, two, three and four rows (a rhombus as
    /// 135's five, four, three, four, five, on 140's four lines).
    /// </summary>
    internal static class Slot129Constants
    {
        public static readonly List<int> ScatterIconIds = new List<int> { 1, 10 };

        public static readonly IReadOnlyList<int> ReelsHeight = new[] { 4, 3, 2, 3, 4 };
    }
}
