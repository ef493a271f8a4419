/*
 * Pairs a reward SKU id with a numeric priority.
 */
namespace Slots.Common.API.LootLift
{
    public class LootLiftRewardAssetsDto
    {
        public long SkuId { get; set; }
        public int Priority { get; set; }
    }
}
