/*
 * Gift payload with a double value and a duration.
 */
namespace Slots.Common.API.Model.SkuData
{
    public class DoubleCoinsGiftSkuData
    {
        public double Value { get; set; }
        public long Duration { get; set; }
    }
}
