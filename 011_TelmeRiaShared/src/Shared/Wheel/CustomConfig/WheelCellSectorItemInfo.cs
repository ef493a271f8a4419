/*
 * Plain data pairing a sector index with a fractional cell count.
 */
namespace TelmeRia.Slot.Wheel.CustomConfig
{
    public class WheelCellSectorItemInfo
    {
        public int SectorIndex { get; set; }
        public float CellCount { get; set; }
    }
}
