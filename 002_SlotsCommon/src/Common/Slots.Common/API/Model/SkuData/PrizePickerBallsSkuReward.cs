/*
 * Reward payload reporting a ball balance as a long.
 */
namespace Slots.Common.API.Model.SkuData
{
    public class PrizePickerBallsSkuReward
    {
        public long Balance { get; set; }
    }
}
