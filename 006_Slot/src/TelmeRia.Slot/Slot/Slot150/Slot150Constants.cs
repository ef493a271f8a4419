using System;

namespace TelmeRia.Slot.Slot.Slot150
{
    /// <summary>
    /// Constants of slot 150 (slot 118's form): a main 5x3 engine (icons 0-16) and five 3x3 mini slots (engines 1-5),
    /// each with its own icons (the ranges of Slot150SlotParams' engine detectors, in the engines' order).
    /// </summary>
    internal static class Slot150Constants
    {
        /// <summary>Per engine, the icons a fake reel starts with: Random.Next(min, max), max excluded.</summary>
        public static readonly (int Min, int Max)[] InitialFakeReelIconIndexes =
        {
            (0, 17), (26, 32), (18, 24), (54, 61), (44, 51), (34, 41)
        };

        /// <summary>Per mini slot (game zone 1-5), the first and last paytable entries its paytable shows: its icons but the jackpot one.</summary>
        public static readonly Tuple<int, int>[] PaytableMulitipliersIndexes =
        {
            Tuple.Create(26, 30), Tuple.Create(18, 22), Tuple.Create(54, 59), Tuple.Create(44, 49), Tuple.Create(34, 39)
        };

        /// <summary>Per mini slot (engine 1-5), the icon that wins its jackpot when it fills the slot's line: its last icon.</summary>
        public static readonly int[] JackpotIcons = { 31, 23, 60, 50, 40 };
    }
}
