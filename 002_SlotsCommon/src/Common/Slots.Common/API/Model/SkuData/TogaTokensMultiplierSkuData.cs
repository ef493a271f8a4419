/*
 * Payload carrying a loyalty points multiplier.
 */
namespace Slots.Common.API.Model.SkuData
{
    public class TogaTokensMultiplierSkuData
    {
        public double LoyaltyPointsMultiplier { get; set; }
    }
}
