/*
 * Defines request and response shapes; the request sends a public rewardId field.
 */
#pragma warning disable 1591

namespace Slots.Common.API.Model.Machine.Rewards
{
    public class ActivateRewardRequest
    {
        public string rewardId;
    }

    /// <summary>
    /// The response wraps one DTO that gives the reward id and a status string.
    /// </summary>
    public class ActivateRewardResponse
    {
        public ActivatedRewardDto ActivateReward { get; set; }
    }

    public class ActivatedRewardDto
    {
        public string RewardId { get; set; }
        public string RewardStatus { get; set; }
    }
}
#pragma warning restore 1591
