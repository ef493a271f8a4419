/*
 * Reward bundle: an id and an array of sku entries.
 */
namespace Slots.Common.API.Model.Missions.Rewards
{
    public class BundleInfoDto
    {
        public string id;
        public SkuInfoDto[] skusInfo;
    }
}
