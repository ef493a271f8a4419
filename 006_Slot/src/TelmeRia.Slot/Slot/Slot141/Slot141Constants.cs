using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot141
{
    /// <summary>
    /// The icons, engines and minigames of slot 141 (its icons are slot 134's: scatter, wheel of fortune, jackpot).
    /// </summary>
    public static class Slot141Constants
    {
        public static readonly int[] ScatterIcons = { 1, 18 };
        public static readonly int[] JackpotIconIds = { 13 };

        /// <summary>The engines of the regular spins; the engines after them are the walking wild's four slots.</summary>
        public static readonly int[] RegularSpinEngines = { 0, 1 };

        public static readonly List<int> Minigames = new List<int> { 18 };
    }
}
