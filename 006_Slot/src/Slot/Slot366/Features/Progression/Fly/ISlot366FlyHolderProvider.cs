/*
 * Supplies the scene container node that holds Slot366 progression fly effects.
 */
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot366.Features.Progression.Fly
{
    public interface ISlot366FlyHolderProvider
    {
        ContainerNode GetFlyHolder();
    }
}
