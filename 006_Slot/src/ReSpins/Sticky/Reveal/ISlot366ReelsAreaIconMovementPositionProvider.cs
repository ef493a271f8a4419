/*
 * Gives the 2D scene position for a Slot366 icon grid point.
 */
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot366.Features.Respins.Sticky
{
    public interface ISlot366ReelsAreaIconMovementPositionProvider
    {
        Vector2D GetIconPosition(Point iconIndex);
    }
}
