/*
 * Lists score triggers, each pairing a trigger string with a list of BenefitInfo rewards.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.Reward;

namespace Slots.Common.API.Model.Legions
{
    public class LegionsTriggerScoreResponse
    {
        public List<LegionsEventScoreConfig> Tasks { get; set; }
    }
    public class LegionsEventScoreConfig
    {
        public string Trigger { get; set; }
        public IList<BenefitInfo> Rewards { get; set; }
    }
}
