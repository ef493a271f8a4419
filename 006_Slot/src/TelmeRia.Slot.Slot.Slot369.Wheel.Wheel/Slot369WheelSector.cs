/*
 * Plain settable record holding a server id, a sector id and a feature type string.
 */
namespace TelmeRia.Slot.Slot.Slot369.Wheel.Wheel
{
    public class Slot369WheelSector
    {
        public int ServerId { get; set; }
        public int SectorId { get; set; }
        public string FeatureType { get; set; }
    }
}
