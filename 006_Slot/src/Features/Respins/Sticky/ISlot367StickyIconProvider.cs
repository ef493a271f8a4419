/*
 * Queries Slot367 sticky icons: all of them, one by reel and line, newly added ones as points or
 * indexes, and whether a position newly landed.
 */
using System.Collections.Generic;

using TelmeRia.Core.BaseGame;

using Monosyne;

namespace TelmeRia.Slot.Slot.Slot367.Features.Respins.Sticky
{
    public interface ISlot367StickyIconProvider
    {
        IList<IconIndex> GetStickyIcons();

        IconIndex GetStickyIcon(
            int reelIndex,
            int lineIndex
        );

        IEnumerable<Point> GetNewStickyIcons();

        IList<IconIndex> GetNewStickyIconsIndexes();

        bool IsNewLandedIcon(Point position);
    }
}
