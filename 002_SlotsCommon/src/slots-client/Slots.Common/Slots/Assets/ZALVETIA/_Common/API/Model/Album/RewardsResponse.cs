/*
 * Reward shapes for album progress. A finish reward holds coins, a bundle id and bundle benefits.
 * A checkpoint reward holds both a legacy RewardData entry and bundle benefits. Reward is marked
 * obsolete, so every use of it raises a compiler warning.
 */
using Slots.Common.API.Model.Reward;

namespace Slots.Common.API.Model.Album
{
    public class FinishRewardResponse
    {
        public long Coins { get; set; }
        public long BundleId { get; set; }
        public BenefitInfo[] BundleRewards { get; set; }
    }

    public class CheckpointRewardResponse
    {
        public int CheckpointId { get; set; }
        public Reward RewardData { get; set; }
        public BenefitInfo[] BundleRewards { get; set; }
    }

    [System.Obsolete("This field need for backward compatibility with outdated way of getting reward. Use BundleRewards instead")]
    public class Reward
    {
        public long Amount { get; set; }
        public string RewardType { get; set; }
        public int CheckpointId { get; set; }
    }
}
