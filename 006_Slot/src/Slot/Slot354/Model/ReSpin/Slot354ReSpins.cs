/*
 * Pairs the current respin counter with the total respin counter.
 */
namespace TelmeRia.Slot.Slot.Slot354.Model.ReSpin
{
    public class Slot354ReSpins
    {
        public int CurrentReSpinCounter { get; set; }
        public int TotalReSpinCounter { get; set; }
    }
}
