/*
 * Pairs a box id with the SkuRewards that the box contains.
 */
using Slots.Common.RewardsCommon.SkuModel;

namespace Slots.Common.API.Model.SkuData
{
    public class PalaceTransparentBoxSkuData
    {
        public int BoxId { get; set; }

        public SkuRewards BoxRewards { get; set; }
    }
}
