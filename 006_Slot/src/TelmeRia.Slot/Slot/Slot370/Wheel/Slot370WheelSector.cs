/*
 * Data holder that pairs a wheel sector's feature type with its server and sector ids.
 */
namespace TelmeRia.Slot.Slot.Slot370.Wheel
{
    public class Slot370WheelSector
    {
        public string FeatureType { get; set; }
        public int ServerId { get; set; }
        public int SectorId { get; set; }
    }
}
