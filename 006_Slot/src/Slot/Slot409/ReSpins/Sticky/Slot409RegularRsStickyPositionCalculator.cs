/*
 * Places a sticky icon in a single re-spin reel set. The column index is multiplied by the symbol
 * width of the engine chosen by _rsEngineIndex.
 */
using Monosyne;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;

namespace TelmeRia.Slot.Slot.Slot409.ReSpins.Sticky
{
    public class Slot409RegularRsStickyPositionCalculator : ISlotStickyPositionCalculator
    {
        private readonly int _rsEngineIndex;
        private readonly IMultiReelsConfigs _multiReelsConfigs;

        public Slot409RegularRsStickyPositionCalculator(int rsEngineIndex, IMultiReelsConfigs multiReelsConfigs)
        {
            _rsEngineIndex = rsEngineIndex;
            _multiReelsConfigs = multiReelsConfigs;
        }

        public Vector2D CalculatePosition(Point iconIndex)
        {
            var width = _multiReelsConfigs.ReelsConfigs[_rsEngineIndex].SymbolSize.X;
            // The position grows in step with the column: with width 120, column 3 is at 360. The
            // vertical offset is always zero.
            return new Vector2D(width * iconIndex.X, 0f);
        }
    }
}
