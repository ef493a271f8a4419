/*
 * Rewrites a spin response whose reel grid is smaller than the previous one while the
 * "Is5IconsRespinFeatureActive" condition holds. It copies the previous grid, pastes the current
 * smaller grid into one quadrant chosen by the game zone win index, and stores the result back as
 * the current ViewReels.
 */
using Monosyne;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.ReponseModifiers;
using TelmeRia.Slot.Slot.Slot280.Config.Regular;
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot280.SpinRequestor
{
    public class Slot280ResponseModifier : IResponseModifier<SpinResponse>
    {
        private readonly int _reelCount;
        private readonly int _lineCount;
        private readonly ICondition _condition;

        public Slot280ResponseModifier(
            IConditionProvider conditionProvider,
            ISlot280RegularConfig config)
        {
            _reelCount = config.ReelCount;
            _lineCount = config.LineCount;
            _condition = conditionProvider.GetCondition<ICondition>("Is5IconsRespinFeatureActive");
        }

        public void Modify(SpinResponse current, SpinResponse previous)
        {
            // Only a grid with fewer columns than the previous response is expanded. The response
            // is left as is when the condition fails or the column count did not shrink.
            if (!_condition.IsSatisfied()
                || current.ViewReels.Count >= previous.ViewReels.Count)
            {
                return;
            }

            var slotIndex = current.GetGameZoneWinIndexFeature().Index;
            var res = current.ViewReels;
            // Each previous column is copied into a new list, so writing into view leaves
            // previous.ViewReels unchanged.
            var view = previous.ViewReels.Select(x => x.ToList()).ToList();

            var position = GetSlotPosition(slotIndex);
            CopyListToList(res, view, position);
            current.ViewReels = view;
        }

        /// <summary>
        /// Maps a win index to a column and row offset. With ReelCount 5 and LineCount 3: index 0
        /// gives (0,0), 1 gives (5,0), 2 gives (0,3) and 3 gives (5,3). Any other index falls back
        /// to (0,0).
        /// </summary>
        private Monosyne.Point GetSlotPosition(int slotIndex)
        {
            switch (slotIndex)
            {
                case 0: return new Monosyne.Point(0, 0);
                case 1: return new Monosyne.Point(_reelCount, 0);
                case 2: return new Monosyne.Point(0, _lineCount);
                case 3: return new Monosyne.Point(_reelCount, _lineCount);
                default: return new Monosyne.Point(0, 0);
            }
        }

        /// <summary>
        /// Writes src column i, row j into dst at position.X + i and position.Y + j. For position
        /// (5,3), src[0][1] lands in dst[5][4]. dst must be large enough to hold src at that
        /// offset.
        /// </summary>
        private void CopyListToList(List<List<int>> src, List<List<int>> dst, Monosyne.Point position)
        {
            for (var i = 0; i < src.Count; i++)
            {
                var col = position.X + i;
                for (var j = 0; j < src[i].Count; j++)
                {
                    var row = position.Y + j;
                    dst[col][row] = src[i][j];
                }
            }
        }
    }
}
