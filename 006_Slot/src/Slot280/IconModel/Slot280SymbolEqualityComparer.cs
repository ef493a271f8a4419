/*
 * Treats two symbols as equal when their index, height and width match, and hashes them by
 * ComplexIndex, so merged super-symbol lists drop repeated symbols.
 */
using System.Collections.Generic;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot280.IconModel
{
    internal class Slot280SymbolEqualityComparer : IEqualityComparer<Symbol>
    {
        public bool Equals(Symbol x, Symbol y)
        {
            return x.Index == y.Index
                   && x.Height == y.Height
                   && x.Width == y.Width;
        }

        public int GetHashCode(Symbol obj)
        {
            return obj.ComplexIndex;
        }
    }
}
