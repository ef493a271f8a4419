/*
 * Base reward data of coins, accumulated coin reward and bundle id; BoardRewardInfoResponse
 * extends it.
 */
namespace Slots.Common.API.Model.InfinityChallenge
{
    public class RewardInfoResponse
    {
        public double Coins { get; set; }
        
        public double AccumulatedCoinReward { get; set; }

        public long BundleId { get; set; }
    }
}
