/*
 * Line model provider that reuses all loading in DefaultLineModelProvider and only swaps the
 * created model for a LongIconsLineModel, passing along the expanded wild id list it stored,
 * uncopied, at construction.
 */
using System.Collections.Generic;
using TelmeRia.Core.Lines;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Polyline;

namespace TelmeRia.Slot.Common.LineModel
{
    class LongIconsLineModelProvider : DefaultLineModelProvider
    {
        private readonly List<int> _expandedWilds;

        public LongIconsLineModelProvider(List<int> expandedWilds)
        {
            _expandedWilds = expandedWilds;
        }

        protected override ILineModel CreateModel(PolylineSheet lines, PolylineSheet symbolBounds, PolylineSheet reelBounds, int lineWidth)
        {
            return new LongIconsLineModel(lines, symbolBounds, reelBounds, lineWidth, _expandedWilds);
        }
    }
}
