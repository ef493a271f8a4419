/*
 * Complete mission record: status, ids, flow type, choices, lifespan, reward and milestones, each
 * milestone with its own tasks and thresholds.
 */
using Slots.Common.API.Model.Missions.Common;
using Slots.Common.API.Model.Missions.Milestones;
using Slots.Common.API.Model.Missions.Rewards;

namespace Slots.Common.API.Model.Missions.Missions
{
    public class MissionInfoDto
    {
        public string status;
        public MissionShortInfoIdDto ids;
        public string flowType;
        public ChoiceDto[] choices;
        public LifespanDto lifespan;
        public RewardDto reward;
        public MilestoneDto[] milestones;
    }
}
