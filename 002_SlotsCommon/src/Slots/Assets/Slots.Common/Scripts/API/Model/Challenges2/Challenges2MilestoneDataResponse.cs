/*
 * Milestone message for the quest center, with a fixed priority of 2 and the MilestoneData type.
 * It holds a points amount, milestone rewards, lost pass milestone rewards, final and pass final
 * rewards, and a source string.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.Reward;

namespace Slots.Common.API.Model.Challenges2
{
    public class Challenges2MilestoneDataResponse : IQuestCenterDataMessage
    {
        public int Priority => 2;
        public QuestCenterDataMessageType MessageType => QuestCenterDataMessageType.MilestoneData;
        public int PointsAmount { get; set; }
        public IEnumerable<Challenge2MilestoneReward> MilestoneRewards { get; set; }
        public IEnumerable<Challenge2MilestoneReward> LostPassMilestoneRewards { get; set; }
        public IEnumerable<BenefitInfo> FinalRewards { get; set; }
        public IEnumerable<BenefitInfo> PassFinalRewards { get; set; }
        public string Source { get; set; }
    }

    /// <summary>
    /// A milestone's position, whether it belongs to the pass track, and its reward list.
    /// </summary>
    public class Challenge2MilestoneReward
    {
        public int MilestonePosition { get; set; }
        public bool PassMilestone { get; set; }
        public List<BenefitInfo> RewardDataDtos { get; set; }
    }
}
