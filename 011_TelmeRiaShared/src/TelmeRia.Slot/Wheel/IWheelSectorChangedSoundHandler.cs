/*
 * Handles a sector change, given the sector that is now current.
 */
namespace TelmeRia.Slot.Wheel
{
    public interface IWheelSectorChangedSoundHandler
    {
        void HandleSectorChanged(IWheelSector sector);
    }
}
