/*
 * One wheel sector entry: its index plus its jackpot and multiplier ids.
 */
namespace TelmeRia.Slot.Slot.Slot288.Wheel;

public class Slot288WheelSectorItem
{
    public int SectorIndex { get; set; }
    public int JackpotId { get; set; }
    public int MultiplierId { get; set; }
    public string State { get; set; }
}
