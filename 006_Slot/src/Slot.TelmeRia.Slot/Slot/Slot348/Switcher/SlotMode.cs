using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot348.Switcher
{
    /// <summary>
    /// The reel engines each mode of 348 shows (Slot348SlotParams: engine 0 is the 5x4 main engine, engines 1-4 the
    /// four one-row engines of the sticky re-spins).
    /// </summary>
    public static class SlotMode
    {
        public static readonly IReadOnlyList<int> RegularMode = new[] { 0 };
        public static readonly IReadOnlyList<int> StickyMode = new[] { 1, 2, 3, 4 };
    }
}
