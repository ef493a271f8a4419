/*
 * Special mission data. The response holds mission info, an action string and rewards.
 * SpecialQuestsInfo lists missions with the remaining time and an auto-collect override. Each
 * SpecialQuestItem extends QuestItem with mission, lane, ribbon, bundle, in-app and machine data,
 * plus progress.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.Reward;
using Slots.Common.API.Model.Challenges;

namespace Slots.Common.API.Model.Challenges2
{
    public class Challenges2SpecialDataResponse
    {
        public SpecialQuestsInfo QuestInfo { get; set; }
        public string Action { get; set; }
        public List<BenefitInfo> Rewards { get; set; }
    }

    public class SpecialQuestsInfo
    {
        public long? RemainingMillis { get; set; }
        public List<SpecialQuestItem> Missions { get; set; }
        public bool AutoCollectOverride { get; set; }
    }

    // DTO for special quest item
    public class SpecialQuestItem : QuestItem
    {
        public string Id { get; set; }
        public long? BundleId { get; set; }
        public string MissionName { get; set; }
        public string MissionType { get; set; }
        public string LaneId { get; set; }
        public string RibbonAssetId { get; set; }
        public UserStateModel Progress { get; set; }
        public int? InAppId { get; set; }
        public string LetsGo { get; set; }
        public int? LetsGoMachineId { get; set; }
        /// <summary>
        /// Keyed by string. Each Target holds a field's description, priority, current and required
        /// progress, and an optional Ascending flag.
        /// </summary>
        public Dictionary<string, Target> State { get; set; }
    }

    /// <summary>
    /// Progress values are nullable, so a missing value stays distinct from zero.
    /// </summary>
    public class Target
    {
        public string FieldName { get; set; }
        public string FieldDescription { get; set; }
        public int Priority { get; set; }
        public double? CurrentProgress { get; set; }
        public double? RequiredProgress { get; set; }
        public bool? Ascending { get; set; }
    }
}
