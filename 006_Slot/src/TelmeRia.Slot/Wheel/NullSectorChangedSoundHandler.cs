namespace TelmeRia.Slot.Wheel
{
    /// <summary>For wheels that play no sound when the sector under the pointer changes.</summary>
    public class NullSectorChangedSoundHandler : IWheelSectorChangedSoundHandler
    {
        public void HandleSectorChanged(IWheelSector sector)
        {
        }
    }
}
