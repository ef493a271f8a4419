/*
 * Slot parameters using the win-lines-balance footer and the nudge-aware icon enumerator sized by
 * reel and line counts.
 */
using TelmeRia.Slot.SlotCommon;
using ReelsEngine;
namespace TelmeRia.Slot.Slot.Slot221
{
  public class Slot221SlotParams : SeparatedResourceSlotParams
  {
    public Slot221SlotParams() => this.FooterType = FooterType.WinLinesBalance;

    public override IIconEnumerator CreateIconEnumerator()
    {
      return (IIconEnumerator) new Slot221IconEnumerator(this.ReelCount, this.LineCount);
    }
  }
}
