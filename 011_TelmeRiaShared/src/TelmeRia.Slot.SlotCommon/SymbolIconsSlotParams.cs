/*
 * Graphics slot parameters that build a symbol enumerator whose correction step picks a random low
 * icon. They also build a reel config shifted up far enough to fit the tallest super symbol.
 */
using System.Collections.Generic;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Helper;
using ReelsEngine;
using IDisposable = System.IDisposable;

namespace TelmeRia.Slot.SlotCommon
{
  public class SymbolIconsSlotParams : DefaultGraphicsSlotParams
  {
    public List<int> LowIcons = new List<int>();

    public override IIconEnumerator CreateIconEnumerator()
    {
      return new SymbolEnumerator(this.ReelCount, this.LineCount, this.SuperSymbols, new System.Func<int, int>(this.CorrectionFunc));
    }

    /// <summary>
    /// The index argument is ignored; the result is a uniformly chosen entry of LowIcons.
    /// </summary>
    protected virtual int CorrectionFunc(int index)
    {
      int index1 = Monosyne.Ext.Utils.RandomUtils.Next(0, LowIcons.Count);
      return this.LowIcons[index1];
    }

    public override IReelsConfig CreateReelConfig(ContainerNode so)
    {
      var reelsConfig = (DefaultReelsConfig) base.CreateReelConfig(so);
      // Counts rows beyond the first; Enumerable.Max throws if SuperSymbols is empty. Example: a
      // tallest height of 3 with symbol height 100 gives an offset Y of -200.
      int extraSymbolRows = System.Linq.Enumerable.Max<Symbol>(this.SuperSymbols, (System.Func<Symbol, int>) (symbol => symbol.Height)) - 1;
      reelsConfig.Offset = new Vector2D(0.0f, (float) (-(double) reelsConfig.SymbolSize.Y * (double) extraSymbolRows));
      return reelsConfig;
    }
  }
}
