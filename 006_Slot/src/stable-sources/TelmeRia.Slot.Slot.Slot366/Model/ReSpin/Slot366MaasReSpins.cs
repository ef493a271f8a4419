/*
 * Carries the respin mode name and a counter holding the respin count and a reset flag.
 */
namespace TelmeRia.Slot.Slot.Slot366.Model.ReSpin
{
    public class Slot366MaasReSpins
    {
        public string ReSpinMode { get; set; }
        public Slot366MaasReSpinsCounterInfo ReSpinCounter { get; set; }
    }
    
    public class Slot366MaasReSpinsCounterInfo
    {
        public int ReSpinCount { get; set; }
        public bool Reset { get; set; }
    }
}
