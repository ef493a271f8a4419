/*
 * One paytable level step and the color mode shown for it.
 */
namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Paytable
{
    public class Slot290PaytableState
    {
        public int Level { get; set; }
        public string Color { get; set; }
    }
}
