/*
 * Milestone with type, status, ids, tasks, thresholds each paired with a reward, and its own
 * reward.
 */
using Slots.Common.API.Model.Missions.Rewards;

namespace Slots.Common.API.Model.Missions.Milestones
{
    public class MilestoneDto
    {
        public string type;
        public string status;
        public MilestoneIdDto ids;
        public TaskInfoDto[] tasks;
        public MilestoneThresholdDto[] thresholds;
        public RewardDto reward;
    }
}
