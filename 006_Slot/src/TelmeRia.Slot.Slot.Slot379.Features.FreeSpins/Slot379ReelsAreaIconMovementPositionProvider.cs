/*
 * Maps a grid point to a position by picking the reel engine at index 5 plus the point's Y and
 * asking it for the position; e.g. Y 2 uses engine 7.
 */
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot379.Features.FreeSpins
{
    public class Slot379ReelsAreaIconMovementPositionProvider : ISlot379ReelsAreaIconMovementPositionProvider
    {
        private readonly IMultiReelEngine _multiReelEngine;

        public Slot379ReelsAreaIconMovementPositionProvider(IMultiReelEngine multiReelEngine)
        {
            _multiReelEngine = multiReelEngine;
        }

        public Vector2D GetIconPosition(Point iconIndex)
        {
            const int offset = 5;
            return _multiReelEngine.ReelEngines[offset + iconIndex.Y].GetIconPositionOnReels(iconIndex);
        }
    }
}
