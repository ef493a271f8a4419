/*
 * Boost reward payload. Default builds a new instance each time it is read, so changing one
 * returned copy never affects the next.
 */
namespace Slots.Common.API.Model.SkuData
{
    public class BoostRewardSkuData
    {

        public static BoostRewardSkuData Default => new BoostRewardSkuData
        {
            Amount = 2880,
            BoostModeTypeId = 1
        };

        public long Amount { get; set; }
        public int BoostModeTypeId { get; set; }
    }
}
