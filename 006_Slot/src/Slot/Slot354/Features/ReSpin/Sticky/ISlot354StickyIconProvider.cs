/*
 * Queries Slot354 sticky icons: all current ones as icon indexes, the one at a reel and line, and
 * new ones as points.
 */
using System.Collections.Generic;

using TelmeRia.Core.BaseGame;

using Monosyne;

namespace TelmeRia.Slot.Slot.Slot354.Features.ReSpin.Sticky
{
    public interface ISlot354StickyIconProvider
    {
        IList<IconIndex> GetStickyIcons();

        IconIndex GetStickyIcon(
            int reelIndex,
            int lineIndex
        );

        IEnumerable<Point> GetNewStickyIcons();
    }
}
