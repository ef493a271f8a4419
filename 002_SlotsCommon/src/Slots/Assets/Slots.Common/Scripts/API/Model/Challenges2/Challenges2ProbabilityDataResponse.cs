/*
 * Probability quest state with one current quest and its remaining time, plus the claim response
 * that returns the updated state and rewards.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.Reward;

namespace Slots.Common.API.Model.Challenges2
{
    public class Challenges2ProbabilityDataResponse
    {
        public ProbabilityQuestInfo QuestInfo { get; set; }
        public string TriggerType { get; set; }
    }

    public class Challenges2ProbabilityClaimResponse
    {
        public Challenges2ProbabilityDataResponse State { get; set; }
        public List<BenefitInfo> Rewards { get; set; }
    }

    public class ProbabilityQuestInfo
    {
        public long? RemainingTimeMillis { get; set; }
        public ProbabilityItem CurrentQuest { get; set; }
    }

    // DTO for probability quest item
    public class ProbabilityItem : QuestItem
    {
        /// <summary>
        /// Added to the QuestItem fields it inherits.
        /// </summary>
        public string Type { get; set; }
    }
}
