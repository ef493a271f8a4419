/*
 * Reports a virtual currency reward as the new balance and the change applied.
 */
namespace Slots.Common.API.Model.SkuData
{
    public class VirtualCurrencyRewardResult
    {
        public double NewBalance { get; set; }

        public double Delta { get; set; }
    }
}
