/*
 * A star amount with a promo multiplier, both doubles.
 */
namespace Slots.Common.API.Model.Palace
{
    public class PalaceStarsInfo
    {
        public double Amount { get; set; }
        
        public double PromoMultiplier { get; set; }
    }
}
