/*
 * Exposes a free spins counter ControlNode through a property.
 */
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot286.FreeSpins
{
    public interface IFreeSpinsCounterObjectProvider
    {
        ControlNode GetCounterObject { get; }
    }   
}
