/*
 * Maps a grid point icon index to a 2D position vector.
 */
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot379.Features.FreeSpins
{
    public interface ISlot379ReelsAreaIconMovementPositionProvider
    {
        public Vector2D GetIconPosition(Point iconIndex);
    }
}
