/*
 * Wraps a MultiplierReward and its list of value and duration options.
 */
namespace Slots.Common.API.Model.SkuData
{
    public class UpgradeMemoryBoardSkuData
    {
        public MultiplierReward Multiplier_reward { get; set; }
    }
}
