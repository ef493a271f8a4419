using System;

namespace TelmeRia.Slot.Slot.Slot118
{
    /// <summary>
    /// Constants of slot 118: a main 5x3 engine (icons 0-15) and five 3x3 mini slots (engines 1-5), each with its own
    /// icons (the ranges of Slot118SlotParams' engine detectors), its paytable rows and its jackpot.
    /// </summary>
    internal static class Slot118Constants
    {
        /// <summary>Per engine, the icons a fake reel starts with: Random.Next(min, max), max excluded.</summary>
        public static readonly (int Min, int Max)[] InitialFakeReelIconIndexes =
        {
            (0, 16), (18, 24), (26, 32), (34, 41), (44, 51), (54, 61)
        };

        /// <summary>Per mini slot (game zone 1-5), the first and last paytable entries its paytable shows: its icons but the jackpot one.</summary>
        public static readonly Tuple<int, int>[] PaytableMultipliersIndexes =
        {
            Tuple.Create(18, 22), Tuple.Create(26, 30), Tuple.Create(34, 39), Tuple.Create(44, 49), Tuple.Create(54, 59)
        };

        /// <summary>Per mini slot (engine 1-5), the icon that wins its jackpot when it fills the slot's line: its last icon.</summary>
        public static readonly int[] JackpotIcons = { 23, 31, 40, 50, 60 };

        /// <summary>The text nodes of the five mini slots' jackpots in the jackpot holder.</summary>
        public static readonly string[] JackpotNames = { "jackpot_1", "jackpot_2", "jackpot_3", "jackpot_4", "jackpot_5" };
    }
}
