/*
 * Pairs a position string with a count of extra spins.
 */
namespace TelmeRia.Slot.Slot.Slot379.Model
{
    public class ExtraSpinsOnPositions
    {
        public string Position { get; set; }
        public int    ExtraSpins {  get; set; }
    }
}
