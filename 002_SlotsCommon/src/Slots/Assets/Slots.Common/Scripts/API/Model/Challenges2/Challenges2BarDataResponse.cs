/*
 * Progress bar message for the quest center. It has a fixed priority of 1 and the BarData message
 * type, plus remaining time, current state, bar size, regular and pass milestones, final rewards,
 * round and trigger type.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.Reward;

namespace Slots.Common.API.Model.Challenges2
{
    public class Challenges2BarDataResponse : IQuestCenterDataMessage
    {
        /// <summary>
        /// Constant. Challenges2MilestoneDataResponse uses 2, so the two message kinds have
        /// different priorities.
        /// </summary>
        public int Priority => 1;
        public QuestCenterDataMessageType MessageType => QuestCenterDataMessageType.BarData;
        public long RemainingTimeMillis { get; set; }
        public int CurrentState { get; set; }
        public int BarSize { get; set; }
        public List<BarReward> Milestones { get; set; }
        public List<BarReward> PassMilestones { get; set; }
        public FinalBarReward FinalReward { get; set; }
        public FinalBarReward FinalPassReward { get; set; }
        public long Round { get; set; }
        public string TriggerType { get; set; }
    }

    /// <summary>
    /// One milestone. Every field except the reward list can be null or missing.
    /// </summary>
    public class BarReward
    {
        public long? BundleId { get; set; }
        public int? Position { get; set; }
        public string Status { get; set; }
        public IList<BenefitInfo> Rewards { get; set; }
    }

    /// <summary>
    /// Adds an optional coin amount to the regular bar reward fields.
    /// </summary>
    public class FinalBarReward : BarReward
    {
        public long? CoinsAmount { get; set; }
    }
}
