/*
 * Crafting results. A challenge response holds completion, expiry in milliseconds, a mission with
 * type, target and progress, and a reward bundle id. A craft action response flags a new stage or
 * a tip jar error and holds reward bundles keyed by CraftingRewardType.
 */
using System.Collections.Generic;
using Monosyne.Components;
using Slots.Common.API.Model.Reward;
using Slots.Common.RewardsCommon.SkuModel;

namespace Slots.Common.API.Model.Crafting
{
    public class BundleRewardData
    {
        public List<BenefitInfo> Rewards { get; set; }
    }
    
    public class CraftingChallengeResponse
    {
        public bool Completed { get; set; }
        public long ExpireInMillis { get; set; }
        public Mission Mission { get; set; }
        public long RewardBundleId { get; set; }
    }

    public class Mission
    {
        public string Type { get; set; }
        public long Target { get; set; }
        public long Progress { get; set; }
    }

    public class CraftingCraftActionResponse
    {
        public bool NewStageUnlocked { get; set; }
        public bool TipJarErrorOccurred { get; set; }
        /// <summary>
        /// A dictionary, so each reward type maps to at most one bundle.
        /// </summary>
        public Dictionary<CraftingRewardType, BundleRewardData> RewardsInfo { get; set;}
    }
}
