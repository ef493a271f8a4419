/*
 * Reward payload carrying a total count of carrots.
 */
namespace Slots.Common.API.Model.SkuData
{
    public class SnapsBoostersSkuReward
    {
        public int TotalCarrots { get; set; }
    }
}
