/*
 * Configures Slot166 reel generation with four lines, two super symbols, one rapid-fire bonus
 * icon, and a symbol enumerator that uses this class's correction function.
 */
using System;
using System.Collections.Generic;
using TelmeRia.Slot.SlotCommon;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot166
{
    internal class Slot166SlotParams : SeparatedResourceSlotParams
    {
        private readonly Random _random;

        public Slot166SlotParams() : base()
        {
            _random = new Random();

            LineCount = 4;

            SuperSymbols = new List<Symbol>
            {
                new Symbol((int)Slot166Icons.WFS_WILD_PLUS_1, ReelCount, 1),
                new Symbol((int)Slot166Icons.WFS_WILD_PLUS_1D, ReelCount, 1)
            };

            BonusIcons.Add(new IconDescr((int)Slot166Icons.W_RAPID_FIRE, 1));
        }

        private int CorrectionFunc(int index)
        {
            // Ignores index and returns a random value from 4 to 9, because Random.Next excludes
            // its upper bound; all calls share one Random per instance.
            return _random.Next(4, 10);
        }

        public override IIconEnumerator CreateIconEnumerator()
        {
            return new SymbolEnumerator(ReelCount, LineCount, SuperSymbols, CorrectionFunc);
        }
    }
}
