/*
 * Returns the fly holder container node for an int color id.
 */
using TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.Scatter;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot376.Features.Progression.Fly
{
    public interface ISlot376FlyHolderProvider
    {
        ContainerNode GetFlyHolder(int colorId);
    }
}
