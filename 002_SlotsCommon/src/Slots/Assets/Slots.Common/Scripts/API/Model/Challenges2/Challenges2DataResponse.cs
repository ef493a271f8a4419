/*
 * Quest list state, plus the responses to claiming or skipping a quest. Both responses carry a
 * fresh Challenges2DataResponse as the new state. QuestsInfo holds the quest items and the
 * remaining time.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.Reward;

namespace Slots.Common.API.Model.Challenges2
{
    public class Challenges2DataResponse
    {
        public QuestsInfo QuestsInfo { get; set; }
        public string TriggerType { get; set; }
    }

    /// <summary>
    /// Returns the updated quest state together with the rewards granted.
    /// </summary>
    public class Challenges2ClaimResponse
    {
        public Challenges2DataResponse State { get; set; }
        public List<BenefitInfo> Rewards { get; set; }
    }

    /// <summary>
    /// Returns the updated state and the extra-picks total after the skip.
    /// </summary>
    public class Challenges2SkipResponse
    {
        public long TotalExtraPicks { get; set; }
        public Challenges2DataResponse State { get; set; }
    }

    public class QuestsInfo
    {
        /// <summary>
        /// Nullable, so a missing time stays distinct from zero.
        /// </summary>
        public long? RemainingTimeMillis { get; set; }
        public IList<QuestItem> Quests { get; set; }
    }

    // DTO for quest item
    public class QuestItem
    {
        /// <summary>
        /// QuestItem is also the base of ProbabilityItem and SpecialQuestItem, so any field added
        /// here appears in all three.
        /// </summary>
        public int QuestId { get; set; }
        public int RuleId { get; set; }
        public string QuestInstanceId { get; set; }
        public string QuestUuid { get; set; }
        public string Status { get; set; }
        public string Group { get; set; }
        public string Difficulty { get; set; }
        public string AssetName { get; set; }
        public string UserState { get; set; }
        public long CoinsAmount { get; set; }
        public long? RewardBundleId { get; set; }
        public string Description { get; set; }
        public DescriptionParams DescriptionParams { get; set; }
    }

    /// <summary>
    /// Values that fill in a quest description. Each is nullable, so a field a quest does not use
    /// stays null instead of zero.
    /// </summary>
    public class DescriptionParams
    {
        public long? Target { get; set; }
        public int? Machine_Id { get; set; }
        public double? Bet_Amount { get; set; }
        public double? Bet { get; set; }
        public int? Spins { get; set; }
    }
}
