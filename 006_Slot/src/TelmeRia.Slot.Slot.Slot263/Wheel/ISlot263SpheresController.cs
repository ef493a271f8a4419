/*
 * A single call that shows spheres, with count giving how many to show.
 */
namespace TelmeRia.Slot.Slot.Slot263.Wheel
{
    public interface ISlot263SpheresController
    {
        void ShowSpheres(int count);
    }
}
