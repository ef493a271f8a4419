/*
 * Slot154 parameters: 4 lines, a custom free-spins counter and two super symbols. The icon
 * enumerator receives a random correction function.
 */
using TelmeRia.Slot.SlotCommon;
using ReelsEngine;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot154
{
    internal class Slot154SlotParams : SeparatedResourceSlotParams
    {
        private readonly System.Random _random;

        public Slot154SlotParams()
        {
            _random = new System.Random();
            LineCount = 4;
            IsCustomFreeSpinsCounter = true;
            SuperSymbols = new List<Symbol>()
            {
                new Symbol(14,4,1),
                new Symbol(15,4,1)
            };
        }

        /// <summary>
        /// The index is ignored; Next(4, 10) returns a value from 4 to 9 inclusive.
        /// </summary>
        private int CorrectionFunc(int index) => _random.Next(4, 10);

        public override IIconEnumerator CreateIconEnumerator() =>
            new SymbolEnumerator(ReelCount, LineCount, SuperSymbols, CorrectionFunc);
    }
}
