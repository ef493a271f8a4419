/*
 * Works out where a sticky icon sits along the row of the re-spin engine picked by _rsEngineIndex,
 * for a layout made of two reel sets side by side. X is a column index and each set restarts at
 * offset zero. The vertical offset is always zero.
 */
using Monosyne;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;

namespace TelmeRia.Slot.Slot.Slot409.ReSpins.Sticky
{
    public class Slot409DoubleRsStickyPositionCalculator : ISlotStickyPositionCalculator
    {
        private readonly int _rsEngineIndex;
        private readonly IMultiReelsConfigs _multiReelsConfigs;

        public Slot409DoubleRsStickyPositionCalculator(int rsEngineIndex, IMultiReelsConfigs multiReelsConfigs)
        {
            _rsEngineIndex = rsEngineIndex;
            _multiReelsConfigs = multiReelsConfigs;
        }

        public Vector2D CalculatePosition(Point iconIndex)
        {
            var width = _multiReelsConfigs.ReelsConfigs[_rsEngineIndex].SymbolSize.X;
            var reelCount = _multiReelsConfigs.ReelsConfigs[_rsEngineIndex].ReelCount;
            // The columns of the second set wrap back onto the first. For example, with reelCount
            // 5 and width 100, column 2 gives 200 and column 7 gives (7 - 5) * 100 = 200.
            return new Vector2D(iconIndex.X < reelCount ? iconIndex.X * width : (iconIndex.X - reelCount) * width, 0);
        }
    }
}
