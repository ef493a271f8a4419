/*
 * Gives the sticky icons as IconIndex values, fetches one by reel and line index, and returns the
 * newly sticky ones as Points.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot390.Providers.ReSpins
{
    public interface ISlot390StickyIconProvider
    {
        IList<IconIndex> GetStickyIcons();
        IconIndex GetStickyIcon(int reelIndex, int lineIndex);
        IEnumerable<Point> GetNewStickyIcons();
    }
}
