/*
 * Maps a grid Point to an icon's Vector2D position.
 */
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot390.Icons
{
    public interface ISlot390IconMovementController
    {
        Vector2D GetIconPositionByPoint(Point iconIndex);
    }
}
