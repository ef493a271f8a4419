/*
 * Pairs a slot's tag with its re-spin slot id.
 */
namespace TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.BonusReels
{
    public class Slot356WinProcessModel
    {
        public int RsSlotId { get; set; }
        public string SlotTag { get; set; }
    }
}
