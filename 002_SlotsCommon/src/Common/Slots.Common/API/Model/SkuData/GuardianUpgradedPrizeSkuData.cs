/*
 * Payload carrying a single percent value for the upgraded prize.
 */
namespace Slots.Common.API.Model.SkuData
{
    public class GuardianUpgradedPrizeSkuData
    {
        public double Percent { get; set; }
    }
}
