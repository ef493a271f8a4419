/*
 * Finds a super stack by scanning the visible reels itself, without stack data in the response.
 * Candidate rectangles are tried from widest to narrowest, then tallest to shortest, then over
 * every top-left position. The first one whose symbols resolve to a single id and lie entirely on
 * win lines is returned as the only description.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using Monosyne;

namespace TelmeRia.Slot.Common.SuperStack
{
    internal class ViewReelsSuperStackDetector : BaseStackDetector
    {
        public ViewReelsSuperStackDetector(Size minStackSize, Size reelAreaSize, IList<int> wildIconIds)
            : base(minStackSize, reelAreaSize, wildIconIds) { }

        private SuperStackDescription GetSuperStackFromViewReels(List<IconInfo> viewReelsList, List<Line> winLines)
        {
            // Width is the outer loop, so a wider block always wins over a taller, narrower one.
            // For example, in a 5x3 area with a 2x2 minimum, 5x3 is tried first, then 5x2 at rows
            // 0 and 1, then 4x3.
            for (int width = ReelAreaSize.Width; width >= MinStackSize.Width; --width)
            {
                for (int height = ReelAreaSize.Height; height >= MinStackSize.Height; --height)
                {
                    // rowStartingRange bounds rowStart, used as the X (reel) offset, and
                    // rowFrameCount bounds reelStart, used as the Y (row) offset, keeping each
                    // rectangle inside the area.
                    int rowStartingRange = ReelAreaSize.Width - width;
                    int rowFrameCount = ReelAreaSize.Height - height;

                    for (int rowStart = 0; rowStart <= rowStartingRange; rowStart++)
                    {
                        for (int reelStart = 0; reelStart <= rowFrameCount; reelStart++)
                        {
                            List<IconInfo> superStackPotentialList = SelectIconSubgroup(viewReelsList,
                                new Point(rowStart, reelStart), new Size(width, height));

                            int iconId = GetSuperStackIconId(superStackPotentialList);

                            if (iconId != EmptyIconId && WinLinesContainStackIcons(superStackPotentialList))
                            {
                                // A wild-only block is described with the best win line's non-wild
                                // symbol when that line has one.
                                if (IsWild(iconId))
                                {
                                    iconId = GetIconIdForStackedWild(winLines, viewReelsList);
                                }

                                var description = new SuperStackDescription
                                {
                                    Position = new Point(rowStart, reelStart),
                                    Size = new Size(width, height),
                                    IconId = iconId
                                };

                                description.StackIcons.AddRange(superStackPotentialList);
                                description.AdditionalIcons.AddRange(GetAdditionalStackItems(viewReelsList, description));

                                return description;
                            }
                        }
                    }
                }
            }

            // Null means no qualifying block was found; GetSuperStacks turns it into a placeholder
            // description.
            return null;
        }

        protected override SuperStackDescription[] GetSuperStacks(SpinResponse response)
        {
            List<IconInfo> viewReelsList = ConvertViewReelsToPlainList(response.ViewReels);

            // Filled before the search because WinLinesContainStackIcons reads it.
            WinLinesIconCollection = response.WinLines.SelectMany(p => p.IconsIndexes).Distinct().ToList();
            SuperStackDescription superStackDescription = GetSuperStackFromViewReels(viewReelsList, response.WinLines);

            if (superStackDescription == null)
            {
                return new SuperStackDescription[] { new SuperStackDescription() };
            }

            return new SuperStackDescription[] { superStackDescription };
        }
    }
}
