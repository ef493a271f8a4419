/*
 * Builds super-stack descriptions from the stacks the spin response already lists, rather than
 * searching the view; MinStackSize is passed as zero. Each listed stack becomes a description with
 * its bounding rectangle, its member icons and the matching icons around it.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using Monosyne;

namespace TelmeRia.Slot.Common.SuperStack
{
    public class ResponseSuperStackDetector : BaseStackDetector
    {
        public ResponseSuperStackDetector(Size slotSize, IList<int> wildIconIds)
            : base(new Size(0, 0), slotSize, wildIconIds) { }

        protected override SuperStackDescription[] GetSuperStacks(SpinResponse response)
        {
            List<Core.ReelNetAPI.Model.SuperStack> stacks = response.SuperStacks;
            List<IconInfo> reelsList = ConvertViewReelsToPlainList(response.ViewReels);

            // Must be set before GetAdditionalStackItems, whose surrounding check reads it.
            WinLinesIconCollection = response.WinLines.SelectMany(p => p.IconsIndexes).Distinct().ToList();

            if (stacks == null || stacks.Count == 0)
            {
                return new SuperStackDescription[] { new SuperStackDescription() };
            }

            return stacks.Select(s =>
            {
                // Valid for list of adjacent stack icon ids
                Point firstPosition = GetIconPosition(s.IconPositions.First());
                // With width 5, a first ordinal of 6 and a last of 13 map to (1,1) and (3,2),
                // giving a 3x2 size.
                Point lastPosition = GetIconPosition(s.IconPositions.Last());

                var description = new SuperStackDescription
                {
                    Multiplier = s.Multiplier,
                    IconId = s.WinIcon,
                    Position = firstPosition,
                    Size = new Size(lastPosition.X - firstPosition.X + 1, lastPosition.Y - firstPosition.Y + 1)
                };

                // Each listed ordinal must exist in the view, otherwise First throws.
                description.StackIcons.AddRange(s.IconPositions.Select(p => reelsList.First(i => i.OrdinalNumber == p)));
                description.AdditionalIcons.AddRange(GetAdditionalStackItems(reelsList, description));

                return description;
            }).ToArray();
        }

        /// <summary>
        /// X is the reel (column) and Y the row.
        /// </summary>
        private Point GetIconPosition(int ordinalNumber)
        {
            return new Point(ordinalNumber % ReelAreaSize.Width, ordinalNumber / ReelAreaSize.Width);
        }
    }
}
