/*
 * Plain data pairing a wheel sector index with its multiplier.
 */
namespace TelmeRia.Slot.Slot.Slot321.Wheel.Model
{
    public class Slot321WheelSectorItem
    {
        public int SectorIndex { get; set; }
        public int Multiplier { get; set; }
    }
}
