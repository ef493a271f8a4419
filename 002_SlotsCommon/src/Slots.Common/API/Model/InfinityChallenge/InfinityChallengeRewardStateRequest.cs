/*
 * Request body carrying one reward type string for a reward-state query.
 */
namespace Slots.Common.API.Model.InfinityChallenge
{
    public class InfinityChallengeRewardStateRequest
    {
        public string rewardType;
    }
}
