/*
 * Plain data holder for one cash icon's drawable, color, price, state, multiplier and jackpot
 * flag.
 */
namespace TelmeRia.Slot.Slot.Slot366.Features.Scatters
{
    public class Slot366ScatterValueDataModel
    {
        public int DrawableIndex { get; set; }
        
        public string Color { get; set; }
        
        public long Price { get; set; }
        
        public string State { get; set; }
        
        public int Multiplier { get; set; }
        
        public bool IsJackpot { get; set; }
    }
}
