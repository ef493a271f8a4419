/*
 * Finds super stacks, rectangular blocks of one symbol on the visible reels, and describes them
 * for big-icon display. The reel view is flattened into a row-major list of IconInfo whose
 * OrdinalNumber is the position index used by win lines. Subclasses cut candidate rectangles with
 * SelectIconSubgroup, resolve a block's symbol with GetSuperStackIconId, and gather matching
 * neighbours with GetAdditionalStackItems. WinLinesIconCollection is shared state: a subclass must
 * fill it from the current response before any win-line check runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using Monosyne;

namespace TelmeRia.Slot.Common.SuperStack
{
    public abstract class BaseStackDetector : ISuperStackProvider
    {
        protected const int EmptyIconId = -1;
        private readonly IList<int> WildIconIds;

        protected Size MinStackSize;
        protected Size ReelAreaSize;
        protected List<int> WinLinesIconCollection;

        protected BaseStackDetector(Size minStackSize, Size reelAreaSize, IList<int> wildIconIds)
        {
            MinStackSize = minStackSize;
            ReelAreaSize = reelAreaSize;
            WildIconIds = wildIconIds;
        }

        /// <summary>
        /// First throws on an empty array, so the overrides return a placeholder description rather
        /// than none.
        /// </summary>
        public SuperStackDescription GetSuperStack(SpinResponse response)
        {
            return GetSuperStacks(response).First();
        }

        /// <summary>
        /// Reels arrive as columns of rows, and OrdinalNumber is row * reelCount + reel. For
        /// example, with 5 reels the icon on reel 2, row 1 gets 7, and sorting by it gives
        /// row-by-row order.
        /// </summary>
        protected List<IconInfo> ConvertViewReelsToPlainList(List<List<int>> viewReels)
        {
            var view = new List<IconInfo>();

            for (int reelId = 0; reelId < viewReels.Count; reelId++)
            {
                for (int iconId = 0; iconId < viewReels[reelId].Count; iconId++)
                {
                    view.Add(new IconInfo
                    {
                        IconId = viewReels[reelId][iconId],
                        ReelId = reelId,
                        RowId = iconId,
                        OrdinalNumber = iconId * viewReels.Count + reelId
                    });
                }
            }

            view = view.OrderBy(p => p.OrdinalNumber).ToList();

            return view;
        }

        /// <summary>
        /// Takes one slice per row starting at index X + row * ReelAreaSize.Width. With width 5,
        /// position (1,0) and size 2x2, it returns ordinals 1, 2, 6 and 7. This depends on list
        /// index equalling OrdinalNumber, that is, on all reels having equal height and
        /// ReelAreaSize.Width being the reel count.
        /// </summary>
        protected List<IconInfo> SelectIconSubgroup(List<IconInfo> sourceList, Point position, Size subGroupSize)
        {
            var subList = new List<IconInfo>();

            for (int rowId = position.Y; rowId < position.Y + subGroupSize.Height; rowId++)
            {
                subList.AddRange(sourceList.GetRange(position.X + rowId * ReelAreaSize.Width, subGroupSize.Width));
            }

            return subList;
        }

        /// <summary>
        /// A block may mix one symbol with wilds: {3} gives 3 and {3, wild} gives 3. Wilds alone
        /// give the first wild id, and two different non-wild symbols give EmptyIconId.
        /// </summary>
        protected int GetSuperStackIconId(List<IconInfo> iconsList)
        {
            if (iconsList == null || !iconsList.Any())
            {
                return EmptyIconId;
            }

            List<int> iconsIds = iconsList.Select(p => p.IconId).Distinct().ToList();

            if (iconsIds.Count == 1)
            {
                return iconsIds[0];
            }

            List<int> nonWildIcons = iconsIds.Except(WildIconIds).ToList();

            switch (nonWildIcons.Count)
            {
                case 0:
                    return GetWildIcon();
                case 1:
                    return nonWildIcons[0];
                default:
                    return EmptyIconId;
            }
        }

        protected bool WinLinesContainStackIcons(IEnumerable<IconInfo> stack)
        {
            return stack.All(p => IsWinLineIcon(p.OrdinalNumber));
        }

        private bool IsWinLineIcon(int drawId)
        {
            return WinLinesIconCollection.Contains(drawId);
        }

        protected bool IsWild(int iconId)
        {
            return WildIconIds.Contains(iconId);
        }

        /// <summary>
        /// Takes the top-paying line, preferring the one with most icons on ties, maps its
        /// positions to symbols, and returns its first non-wild symbol, or the first wild id when
        /// it has none. winLines must not be empty, since Max and First throw.
        /// </summary>
        protected int GetIconIdForStackedWild(List<Line> winLines, List<IconInfo> viewReels)
        {
            int wildIconId = GetWildIcon();
            long maxWinAmount = winLines.Max(p => p.WinAmount);

            List<int> nonWildWinIcons = winLines.Where(p => p.WinAmount == maxWinAmount)
                .OrderByDescending(p => p.IconsIndexes.Count)
                .First().IconsIndexes
                .Select(p => viewReels[p].IconId)
                .Except(WildIconIds)
                .ToList();

            if (nonWildWinIcons.Count > 0)
            {
                wildIconId = nonWildWinIcons[0];
            }

            return wildIconId;
        }

        protected IEnumerable<IconInfo> GetAdditionalStackItems(IEnumerable<IconInfo> iconList,
            SuperStackDescription superStackDescription)
        {
            var additional = new List<IconInfo>();

            // IconInfo is a struct, so Except matches stack members by comparing all four fields.
            List<IconInfo> surroundings = iconList.Except(superStackDescription.StackIcons).ToList();

            if (surroundings.Count > 0)
            {
                additional.AddRange(surroundings.Where(p => IconIsSurroundingForStack(p, superStackDescription)));
            }

            return additional;
        }

        private bool IconIsSurroundingForStack(IconInfo icon, SuperStackDescription superStackDescription)
        {
            return (icon.IconId == superStackDescription.IconId ||
                    IsWild(icon.IconId)) && IsWinLineIcon(icon.OrdinalNumber);
        }

        /// <summary>
        /// WildIconIds must hold at least one id.
        /// </summary>
        private int GetWildIcon()
        {
            return WildIconIds[0];
        }

        protected abstract SuperStackDescription[] GetSuperStacks(SpinResponse response);
    }

    public struct IconInfo
    {
        public int IconId;
        public int ReelId;
        public int RowId;
        public int OrdinalNumber;

        public override string ToString()
        {
            return $"Id: {IconId}, coord: ({ReelId};{RowId})";
        }
    }
}
