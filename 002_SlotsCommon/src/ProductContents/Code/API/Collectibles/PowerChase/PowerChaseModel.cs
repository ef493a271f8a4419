/*
 * Power chase data from the collectibles rule engine. Settings give a card id, a goal and a bundle
 * id for each entry. State entries add the current count, a goal status and a milestone type.
 * Messages report goal changes, rewards as BenefitInfo items, and the states whose milestones were
 * completed, for recovery. GoalStatus and MilestoneType are plain strings, so their values are
 * compared as text.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.CollectiblesRuleEngine
{
    public class CollectiblesRuleEnginePowerChaseRecoveryMessageResponse
    {
        public List<PowerChaseState> StatesWithCompletedMilestones { get; set; }
    }

    public class CollectiblesRuleEnginePowerChaseRewardMessageResponse
    {
        /// <summary>
        /// Names BenefitInfo by its full namespace, since no using directive in this file imports
        /// it.
        /// </summary>
        public IList<Slots.Common.API.Model.Reward.BenefitInfo> Rewards { get; set; }
    }

    public class CollectiblesRuleEnginePowerGoalChangedMessageResponse
    {
        public int Goal { get; set; }
        public int Count { get; set; }
        public string GoalStatus { get; set; }
        public string MilestoneType { get; set; }
        public PowerCardPackageInfo Data { get; set; }
    }

    public class PowerCardPackageInfo
    {
        public int CARD_ID { get; set; }
        public int PACKAGE_ID { get; set; }
    }

    public class PowerChaseConfigResponse
    {
        public List<PowerChaseSettings> powerChaseSettings { get; set; }
    }

    public class PowerChaseSettings
    {
        public int CardId { get; set; }
        public int Goal { get; set; }
        public int BundleId { get; set; }
    }

    public class PowerChaseStateResponse
    {
        public List<PowerChaseState> powerChaseStates;
    }

    public class PowerChaseState
    {
        public int CardId { get; set; }
        public int Count { get; set; }
        public int Goal { get; set; }
        public string GoalStatus { get; set; }
        public string MilestoneType { get; set; }

        public int BundleId { get; set; }
    }
}
