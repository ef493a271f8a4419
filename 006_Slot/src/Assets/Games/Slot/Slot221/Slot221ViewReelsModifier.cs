/*
 * Rewrites view reels in place: every icon outside the allowed list becomes a randomly chosen
 * allowed icon.
 */
using TelmeRia.Shared.Slot.SlotCommon.IconEnumerator;
using TelmeRia.Slot.Common;
using System;
using System.Collections.Generic;
namespace TelmeRia.Slot.Slot.Slot221
{
  public class Slot221ViewReelsModifier : IViewReelsModifier
  {
    private readonly IList<int> _allowedIcons;
    private readonly Random _random = new Random();

    public Slot221ViewReelsModifier(IList<int> allowedIcons)
    {
      this._allowedIcons = allowedIcons;
    }

    public void Modify(List<List<int>> viewReels) => viewReels.For((System.Action<List<List<int>>, int, int>) ((reels, reel, line) =>
    {
      if (this._allowedIcons.Contains(reels[reel][line]))
        return;
      // The exclusive upper bound allows any allowed index. With an empty list, Next returns 0 and
      // the indexing throws.
      reels[reel][line] = this._allowedIcons[this._random.Next(0, this._allowedIcons.Count)];
    }));
  }
}
