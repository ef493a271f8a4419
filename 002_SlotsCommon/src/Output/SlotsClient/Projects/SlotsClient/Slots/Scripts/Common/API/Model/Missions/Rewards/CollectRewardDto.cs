/*
 * Wraps one RewardDto in a field named reward.
 */
namespace Slots.Common.API.Model.Missions.Rewards
{
    public class CollectRewardDto
    {
        public RewardDto reward;
    }
}
