/*
 * Booster payload with an integer multiplier and a duration in milliseconds.
 */
namespace Slots.Common.API.Model.SkuData
{
    public class DigitDashBoosterSkuData
    {
        public int Multiplier { get; set; }

        public long DurationMillis { get; set; }
    }
}
