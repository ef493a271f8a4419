using System;
using System.Collections.Generic;
using ReelsEngine;
using TelmeRia.Slot.Slot.Slot124;

namespace TelmeRia.Slot.Slot.Slot155
{
    /// <summary>
    /// Icon enumerator of slot 155's symbol engines: slot 124's nudging enumerator (Slot155IconMovingComponent casts the
    /// engine's enumerator to IIconMovingEnumerator to nudge the reels), as Slot363NudgingSymbolEnumerator does.
    /// </summary>
    public class Slot155SymbolEnumerator : Slot124SymbolEnumerator
    {
        public Slot155SymbolEnumerator(int reelCount, int lineCount, List<Symbol> symbols, Func<int, int> correctFunction)
            : base(reelCount, lineCount, symbols, correctFunction)
        {
        }
    }
}
