/*
 * Maps a grid point to a local position by multiplying its column and row by the reel engine's
 * symbol size. For example, a 200x150 symbol at point (2, 1) gives (400, 150).
 */
using TelmeRia.Shared.Slot.MultiEngine;
using Monosyne;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot339.ReSpins.StickyIcons
{
    internal class Slot339StickyIconPositionProvider
    {
        private readonly IMultiReelEngine _engines;

        //Constructor
        public Slot339StickyIconPositionProvider(IMultiReelEngine engines)
        {
            _engines = engines;
        }

        //Poridce current icon position
        public Vector2D GetIconPosition(int reelEngineIndex, Point position)
        {
            var symbolSize = _engines.ReelEngines[reelEngineIndex].ReelConfig.SymbolSize;
            return new Vector2D(
                position.X * symbolSize.X, position.Y * symbolSize.Y);
        }
    }
}
