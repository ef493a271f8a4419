/*
 * Enumerator that reverses the order of the reels it is given before handing them to the base
 * class.
 */
using System;
using System.Collections.Generic;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot376.Icons;

public class Slot376SymbolEnumerator : SymbolEnumerator
{
    public Slot376SymbolEnumerator(
        int reelCount,
        int lineCount,
        List<Symbol> symbols,
        Func<int, int> correctFunction,
        int[][] symbolReels = null
    ) : base(reelCount, lineCount, symbols, correctFunction, symbolReels)
    {
    }

    public override void SetInitialReels(List<List<int>> initialReels)
    {
        // Reverses in place, so the caller's list changes too: [a,b,c] reaches the base as
        // [c,b,a].
        initialReels.Reverse();
        base.SetInitialReels(initialReels);
    }
}
