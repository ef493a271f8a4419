/*
 * Pairs a numeric threshold value with the reward attached to it.
 */
using Slots.Common.API.Model.Missions.Rewards;

namespace Slots.Common.API.Model.Missions.Milestones
{
    public class MilestoneThresholdDto
    {
        public double value;
        public RewardDto reward;
    }
}
